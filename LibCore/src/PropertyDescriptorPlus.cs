using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;

#region Using directives.

#endregion

namespace LibCore
{
	/// <summary>
	/// Represents a property descriptor Plus object.
	/// </summary>
	public class PropertyDescriptorPlus : PropertyDescriptor
    {
        #region Instance variables.

        /// <summary>
        /// Every override forwards to this wrapped descriptor. When it is null, each member returns
        /// a neutral default instead of throwing.
        /// </summary>
        private System.ComponentModel.PropertyDescriptor m_PropertyDescriptor;
        private System.Type m_CustomPropertyType;

        #endregion

        #region Constructors and destructors

        /// <summary>
        /// Parameterised constructor.
        /// </summary>
        /// <param name="a_PropertyDescriptor">The wrapped property descriptor.</param>
        public PropertyDescriptorPlus(System.ComponentModel.PropertyDescriptor a_PropertyDescriptor) : base( a_PropertyDescriptor )
        {
			// The base constructor copies the wrapped descriptor's name and attributes, so the
			// grid shows the same label and category.
			m_PropertyDescriptor = a_PropertyDescriptor;

        }// End constructor: PropertyDescriptorPlus.

		#endregion

        #region Class Accessor Functions

        /// <summary>
        /// Gets or sets the type of the custom property.
        /// </summary>
        /// <value>The type of the custom property.</value>
        public Type CustomPropertyType
        {
			// Null means the wrapped descriptor's type is used. The grid picks converters and
			// editors from PropertyType, so setting this changes them while values still come
			// unchanged from the wrapped descriptor.
			get 
			{
				return m_CustomPropertyType; 
			}

			set 
			{
				m_CustomPropertyType = value; 
			}
        } // End property: CustomPropertyType.

		#endregion

        #region Overriden Properties and Methods and Functions

        /// <summary>
        /// When overridden in a derived class, gets a value indicating whether this property can be reset, using <see cref="M:System.ComponentModel.PropertyDescriptor.ResetValue(System.Object)"/> and determines if the reset operation should change the value
        /// </summary>
        /// <param name="component">The component to test.</param>
        /// <returns>
        /// true if the property was reset and the value does not have to be serialized; false if the property has not been reset and the value should persist.
        /// </returns>
        public override bool CanResetValue(object component)
        {
			// With nothing wrapped there is no default to return to, so reset is reported as
			// unavailable.
			if( m_PropertyDescriptor == null )
			{
				return( false );
			}

			return( m_PropertyDescriptor.CanResetValue( component ) );
        } // End method: CanResetValue.

        /// <summary>
        /// When overridden in a derived class, gets the type of the component this property is bound to.
        /// </summary>
        /// <value>The type of the component.</value>
        /// <returns>A <see cref="T:System.Type"/> that represents the type of component this property is bound to. When the <see cref="M:System.ComponentModel.PropertyDescriptor.GetValue(System.Object)"/> or <see cref="M:System.ComponentModel.PropertyDescriptor.SetValue(System.Object,System.Object)"/> methods are invoked, the object specified might be an instance of this type.</returns>
        public override System.Type ComponentType
        {
			get
			{
				// With nothing wrapped there is no component type to report.
				if( m_PropertyDescriptor == null )
				{
					return (null);
				}
            
				return( m_PropertyDescriptor.ComponentType );
			}
        } // End method: ComponentType.

        /// <summary>
        /// When overridden in a derived class, gets the current value of the property on a component.
        /// </summary>
        /// <param name="component">The component with the property for which to retrieve the value.</param>
        /// <returns>
        /// The value of a property for a given component.
        /// </returns>
        public override object GetValue( object component )
        {
			// With nothing wrapped every read yields null.
			if( m_PropertyDescriptor == null )
			{
				return( null );
			}

			return( m_PropertyDescriptor.GetValue( component ) ); 
        } // End method: GetValue.

        /// <summary>
        /// Gets a value indicating whether this property is read-only.
        /// </summary>
        /// <returns>true if the property is read-only; otherwise, false.</returns>
        public override bool IsReadOnly
        {
			get
			{
				// With nothing wrapped the property reports itself as writable.
				if( m_PropertyDescriptor == null )
				{
					return( false );
				}

				return( m_PropertyDescriptor.IsReadOnly );
			}
        } // End method: IsReadOnly.

        /// <summary>
        /// When overridden in a derived class, gets the type of the property.
        /// </summary>
        /// <value>The type of the property.</value>
        /// <returns>A <see cref="T:System.Type"/> that represents the type of the property.</returns>
        public override System.Type PropertyType
        {
			get
			{
				// Check for a custom type.
				if( m_CustomPropertyType != null )
				{
					return( m_CustomPropertyType );
				}

				if( m_PropertyDescriptor == null )
				{
					return (null);
				}
            
				return( m_PropertyDescriptor.PropertyType );
			}
        } // End method: PropertyType.

        /// <summary>
        /// When overridden in a derived class, resets the value for this property of the component to the default value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be reset to the default value.</param>
        public override void ResetValue( object component )
        {
			// With nothing wrapped a reset is silently ignored.
			if( m_PropertyDescriptor != null )
			{
				m_PropertyDescriptor.ResetValue( component );
			}
        } // End method: ResetValue.

        /// <summary>
        /// When overridden in a derived class, sets the value of the component to a different value.
        /// </summary>
        /// <param name="component">The component with the property value that is to be set.</param>
        /// <param name="value">The new value.</param>
        public override void SetValue( object component, object value )
		{
			// A null value (text the type converter could not read) leaves the old value in place.
			if( m_PropertyDescriptor != null && value != null )
			{
				m_PropertyDescriptor.SetValue( component, value );
			}
		} // End method: SetValue.

        /// <summary>
        /// When overridden in a derived class, determines a value indicating whether the value of this property needs to be persisted.
        /// </summary>
        /// <param name="component">The component with the property to be examined for persistence.</param>
        /// <returns>
        /// true if the property should be persisted; otherwise, false.
        /// </returns>
        public override bool ShouldSerializeValue( object component )
        {
			// With nothing wrapped nothing is persisted.
			if( m_PropertyDescriptor == null )
			{
				return( false );
			}

			return( m_PropertyDescriptor.ShouldSerializeValue( component ) ); 
        } // End method: ShouldSerializeValue.

		#endregion
    }
}
