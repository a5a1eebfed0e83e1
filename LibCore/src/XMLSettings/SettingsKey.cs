/*
 * Treats a settings file as a tree of keys on a live XML document: each key wraps one element, its
 * child elements are its sub keys and its attributes are its settings. Every key and setting name
 * goes through XmlConvert.EncodeLocalName on the way in and DecodeName on the way out, so names
 * that are not valid XML names still round-trip. Paths are split on
 * SettingsFile.RES_NodePathSeperator and walked one child at a time. Typed getters and setters
 * convert through the string setting with invariant culture, and colors and fonts go through their
 * TypeConverters. Changes go straight into the owning XmlDocument, and nothing here saves it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace XMLSettings
{
    /// <summary>
    /// One key of a settings file, like a registry key: an XML element whose child elements are
    /// its sub keys and whose attributes are its settings.
    /// </summary>
    public sealed class SettingsKey
    {
        #region Fields
        /// <summary>
        /// All reads and writes go straight to this element, so two keys over the same element see
        /// each other's changes.
        /// </summary>
        XmlElement element;
        bool isRoot;
        #endregion

        #region Constructors
        public SettingsKey(XmlElement element, bool isRoot)
        {
            // Rejecting null here lets every member use element without a check.
            if (element == null) throw new ArgumentNullException("element");
            this.element = element;
            this.isRoot = isRoot;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the name of this key.
        /// </summary>
        public string Name
        {
            // LocalName holds the encoded form; for example "My Key" is stored as "My_x0020_Key"
            // and decoded back here.
            get { return XmlConvert.DecodeName(element.LocalName); }
        }

        /// <summary>
        /// Gets the number of sub keys.
        /// </summary>
        public int SubKeyCount
        {
            // Only element children count; text and comment nodes are ignored.
            get { return childElements().Length; }
        }

        /// <summary>
        /// Gets the sub key at the given path ('/' separated), creating it when it is missing: its
        /// callers read and store settings on it straight away.
        /// </summary>
        public SettingsKey this[string keyPath]
        {
            // Reading through the indexer adds any missing elements to the document, even when
            // nothing is stored afterwards.
            get { return CreateSubKey(keyPath); }
        }
        #endregion

        #region Key Methods
        /// <summary>
        /// Opens the sub key at the given path ('/' separated); null when any part is missing.
        /// </summary>
        public SettingsKey OpenSubKey(string keyPath)
        {
            XmlElement current = element;
            // Empty parts are dropped, so "a//b/" walks the same as "a/b", and an empty path
            // returns a key over this same element.
            foreach (string name in splitPath(keyPath))
            {
                // findChild returns the first matching child, so a later sibling with the same
                // name cannot be reached by path.
                current = findChild(current, name);
                if (current == null) return null;
            }
            return new SettingsKey(current, false);
        }

        /// <summary>
        /// Opens the sub key at the given path, creating every missing part.
        /// </summary>
        public SettingsKey CreateSubKey(string keyPath)
        {
            XmlElement current = element;
            foreach (string name in splitPath(keyPath))
            {
                XmlElement child = findChild(current, name);
                if (child == null)
                {
                    // The element is created in the same document and appended last, so sub keys
                    // keep their creation order.
                    child = current.OwnerDocument.CreateElement(XmlConvert.EncodeLocalName(name));
                    current.AppendChild(child);
                }
                current = child;
            }
            return new SettingsKey(current, false);
        }

        /// <summary>
        /// Deletes every sub key.
        /// </summary>
        internal void RemoveSubKeys()
        {
            // Iterating the snapshot array, not ChildNodes itself, keeps removals from shifting
            // the loop; this key's attributes and non-element children stay.
            foreach (XmlElement child in childElements()) element.RemoveChild(child);
        }

        public string[] GetSubKeyNames()
        {
            XmlElement[] children = childElements();
            string[] names = new string[children.Length];
            for (int i = 0; i < children.Length; i++) names[i] = XmlConvert.DecodeName(children[i].LocalName);
            return names;
        }

        public string[] GetSettingNames()
        {
            string[] names = new string[element.Attributes.Count];
            // Every attribute of the element is listed in document order, including any not
            // written through StoreSetting.
            for (int i = 0; i < names.Length; i++) names[i] = XmlConvert.DecodeName(element.Attributes[i].LocalName);
            return names;
        }
        #endregion

        #region Setting Methods
        /// <summary>
        /// Gets the setting text, or null when it is missing.
        /// </summary>
        public string GetSetting(string name)
        {
            // The name is encoded as StoreSetting encodes it, so the lookup finds what was stored.
            XmlAttribute attribute = element.Attributes[XmlConvert.EncodeLocalName(name)];
            return attribute == null ? null : attribute.Value;
        }

        public string GetSetting(string name, string defaultValue)
        {
            return GetSetting(name, defaultValue, false);
        }

        /// <summary>
        /// Gets the setting text; a missing setting gives defaultValue, which is also stored when storeDefault is set.
        /// </summary>
        public string GetSetting(string name, string defaultValue, bool storeDefault)
        {
            string value = GetSetting(name);
            if (value != null) return value;
            // A null default is returned but never written.
            if (storeDefault && defaultValue != null) StoreSetting(name, defaultValue);
            return defaultValue;
        }

        public bool GetSetting(string name, bool defaultValue)
        {
            return GetSetting(name, defaultValue, false);
        }

        public bool GetSetting(string name, bool defaultValue, bool storeDefault)
        {
            bool result;
            // bool.ToString gives "True" or "False", which TryParse reads back; text that does not
            // parse, such as "yes", gives defaultValue and is not overwritten, because the setting
            // exists.
            return bool.TryParse(GetSetting(name, defaultValue.ToString(), storeDefault), out result) ? result : defaultValue;
        }

        public int GetSetting(string name, int defaultValue)
        {
            return GetSetting(name, defaultValue, false);
        }

        public int GetSetting(string name, int defaultValue, bool storeDefault)
        {
            int result;
            // Only invariant integer text parses; "12.5" or "1,000" gives defaultValue.
            return int.TryParse(GetSetting(name, defaultValue.ToString(CultureInfo.InvariantCulture), storeDefault), NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public void StoreSetting(string name, string value)
        {
            // Null is stored as an empty string, so GetSetting then returns "" rather than null,
            // and GetColor and GetFont treat that as missing.
            element.SetAttribute(XmlConvert.EncodeLocalName(name), value == null ? string.Empty : value);
        }

        public void StoreSetting(string name, bool value)
        {
            StoreSetting(name, value.ToString());
        }

        public void StoreSetting(string name, int value)
        {
            StoreSetting(name, value.ToString(CultureInfo.InvariantCulture));
        }
        #endregion

        #region Drawing Setting Methods
        /// <summary>
        /// Colors are stored as ColorConverter invariant text (a name, or "A, R, G, B").
        /// </summary>
        public Color GetColor(string name, Color defaultValue)
        {
            string value = GetSetting(name);
            // A missing or empty setting and any text the converter rejects all give defaultValue.
            if (string.IsNullOrEmpty(value)) return defaultValue;
            try
            {
                return (Color)new ColorConverter().ConvertFromInvariantString(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public void StoreColor(string name, Color value)
        {
            StoreSetting(name, new ColorConverter().ConvertToInvariantString(value));
        }

        public Font GetFont(string name, Font defaultValue)
        {
            string value = GetSetting(name);
            // Same fallback as GetColor; a stored font is parsed into a new Font on each call.
            if (string.IsNullOrEmpty(value)) return defaultValue;
            try
            {
                return (Font)new FontConverter().ConvertFromInvariantString(value);
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public void StoreFont(string name, Font value)
        {
            StoreSetting(name, new FontConverter().ConvertToInvariantString(value));
        }

        /// <summary>
        /// A pen is stored as its color plus the sub setting name + "Width".
        /// </summary>
        public Pen GetPen(string name, Pen defaultValue)
        {
            // Only the color setting decides whether a pen is stored; for name "Grid", a missing
            // "GridWidth" falls back to the default pen's width, or to 1.0 when defaultValue is
            // null.
            if (GetSetting(name) == null) return defaultValue;
            Color color = GetColor(name, defaultValue != null ? defaultValue.Color : Color.Black);
            string width = GetSetting(name + "Width");
            float penWidth;
            if (!float.TryParse(width, NumberStyles.Float, CultureInfo.InvariantCulture, out penWidth))
                penWidth = defaultValue != null ? defaultValue.Width : 1.0f;
            return new Pen(color, penWidth);
        }

        public void StorePen(string name, Pen value)
        {
            StoreColor(name, value.Color);
            // Invariant text keeps the width as "1.5" and not "1,5", so the invariant parse in
            // GetPen reads it back.
            StoreSetting(name + "Width", value.Width.ToString(CultureInfo.InvariantCulture));
        }

        public Brush GetBrush(string name, SolidBrush defaultValue)
        {
            // Only the color is stored for a brush, and each hit builds a new SolidBrush from it.
            if (GetSetting(name) == null) return defaultValue;
            return new SolidBrush(GetColor(name, defaultValue != null ? defaultValue.Color : Color.Black));
        }

        public void StoreBrush(string name, SolidBrush value)
        {
            StoreColor(name, value.Color);
        }
        #endregion

        #region Private Methods
        static string[] splitPath(string keyPath)
        {
            if (keyPath == null) throw new ArgumentNullException("keyPath");
            // A null path throws here rather than being treated as this key.
            return keyPath.Split(new char[] { SettingsFile.RES_NodePathSeperator }, StringSplitOptions.RemoveEmptyEntries);
        }

        static XmlElement findChild(XmlElement parent, string name)
        {
            string localName = XmlConvert.EncodeLocalName(name);
            foreach (XmlNode node in parent.ChildNodes)
            {
                // Only the local name is compared, so elements in any namespace match.
                if (node is XmlElement && node.LocalName == localName) return (XmlElement)node;
            }
            return null;
        }

        XmlElement[] childElements()
        {
            // A copied list, not the live ChildNodes, so callers can change the element while
            // walking the result.
            System.Collections.Generic.List<XmlElement> children = new System.Collections.Generic.List<XmlElement>();
            foreach (XmlNode node in element.ChildNodes)
            {
                if (node is XmlElement) children.Add((XmlElement)node);
            }
            return children.ToArray();
        }
        #endregion
    }
}
