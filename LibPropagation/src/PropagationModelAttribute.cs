/*
 * Marks a class, at most once, with a propagation model's key name, display name, version,
 * calculator type name and ordering index. All of these are fixed by the constructor and are
 * exposed read-only.
 */
using System;

namespace LibPropagation {
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class PropagationModelAttribute : System.Attribute {
		string m_PropagationModelKeyName;
		string m_PropagationModelName;
		string m_PropagationModelVersion;
		/// <summary>
		/// The calculator is named by its full type name as text, so turning it into a type is left
		/// to the code that reads the attribute.
		/// </summary>
		string m_PropagationModelCalculatorFullTypeName;
		int m_OrderIndex;

		public string PropagationModelKeyName { get { return m_PropagationModelKeyName; } }
		public string PropagationModelName { get { return m_PropagationModelName; } }
		public string PropagationModelVersion { get { return m_PropagationModelVersion; } }
		public string PropagationModelCalculatorFullTypeName { get { return m_PropagationModelCalculatorFullTypeName; } }
		public int OrderIndex { get { return m_OrderIndex; } }

		public PropagationModelAttribute(string a_PropagationModelKeyName, string a_PropagationModelName, string a_PropagationModelVersion, string a_PropagationModelCalculatorFullTypeName, int a_OrderIndex) {
			m_PropagationModelKeyName = a_PropagationModelKeyName;
			m_PropagationModelName = a_PropagationModelName;
			m_PropagationModelVersion = a_PropagationModelVersion;
			m_PropagationModelCalculatorFullTypeName = a_PropagationModelCalculatorFullTypeName;
			m_OrderIndex = a_OrderIndex;
		}
	}
}
