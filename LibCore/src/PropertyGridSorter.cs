/*
 * Supplies a type converter that lists an object's properties for a property grid, hides some of
 * them and reorders the rest. A marked property can name a method on the object that decides
 * whether it is shown, and another method that supplies a replacement property type. The remaining
 * properties are ordered by a PropertyGridOrder value, then by name. The attribute classes carry
 * these markers, and PropertyGridOrderPair supplies the sort rule. An unrelated attribute for
 * tagging classes with a name, an order and key/value data follows.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;

namespace LibCore
{
    public class PropertyGridSorter : ExpandableObjectConverter
    {
        public const string c_PropertyGridItemSeparator = "———————————";
        /// <summary>
        /// Returning true makes a property grid call GetProperties below to get the sub-properties.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// The result is built in three steps: filter the properties by visibility, attach any type
        /// override, then sort by order and name.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection orgPropertyDescriptorCollection = TypeDescriptor.GetProperties(value, attributes);
            // A null or empty collection is returned unchanged, because there is nothing to filter
            // or sort.
            if (orgPropertyDescriptorCollection == null || orgPropertyDescriptorCollection.Count == 0)
            {
                return orgPropertyDescriptorCollection;
            }

            List<Object> orderedPropertyList = new List<object>(orgPropertyDescriptorCollection.Count);
            List<PropertyDescriptorPlus> preprocessedPropertyDescriptorCollection = new List<PropertyDescriptorPlus>(orgPropertyDescriptorCollection.Count);

            foreach (PropertyDescriptor descriptor in orgPropertyDescriptorCollection)
            {
                bool propertyVisible = true;

                try
                {
                    // A failure anywhere in this visibility lookup is caught and logged, and
                    // propertyVisible stays true, so an error shows the property rather than
                    // hiding it.
                    Attribute attribute = descriptor.Attributes[typeof(DynamicPropertyVisibilityAttribute)];

                    if (attribute != null)
                    {
                        DynamicPropertyVisibilityAttribute dynamicPropertyVisibilityAttribute = attribute as DynamicPropertyVisibilityAttribute;

                        if (dynamicPropertyVisibilityAttribute != null)
                        {
                            // GetMethod with only a name finds public methods; a missing method
                            // leaves the property visible, and an overloaded name throws, which
                            // the catch below logs.
                            MethodInfo visibilityMethodInfo = value.GetType().GetMethod(dynamicPropertyVisibilityAttribute.PropertyVisibilityMethodName);
                            if (visibilityMethodInfo != null)
                            {
                                // The named method must take no arguments and return a bool; any
                                // other return type fails at this cast and is caught.
                                propertyVisible = (bool)visibilityMethodInfo.Invoke(value, null);
                            }
                        }
                    }
                }
                catch
                {
                    Log.Error("Error while obtaining the Visibility of property " + descriptor.Name);
                }

                // A hidden property is skipped completely, so it gets neither a descriptor nor an
                // order entry.
                if (propertyVisible == true)
                {
                    Type typeOverride = null;
                    try
                    {
                        Attribute attribute = descriptor.Attributes[typeof(DynamicPropertyTypeAttribute)];

                        if (attribute != null)
                        {
                            DynamicPropertyTypeAttribute dynamicPropertyTypeAttribute = attribute as DynamicPropertyTypeAttribute;

                            if (dynamicPropertyTypeAttribute != null)
                            {
                                // Calls the instance method named by PropertyTypeMethodName, public or
                                // not; if it is missing, no override is set.
                                MethodInfo typeMethodInfo = value.GetType().GetMethod(dynamicPropertyTypeAttribute.PropertyTypeMethodName,
                                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                                if (typeMethodInfo != null)
                                {
                                    // A failed call or cast leaves typeOverride null, the same as
                                    // having no attribute.
                                    typeOverride = (Type)typeMethodInfo.Invoke(value, null);
                                }
                            }
                        }
                    }
                    catch
                    {
                        Log.Error("Error while obtaining the Type of property " + descriptor.Name);
                    }

                    // Every visible property is wrapped, and an override of null is still
                    // assigned.
                    PropertyDescriptorPlus propertyDescriptorPlus = new PropertyDescriptorPlus(descriptor);
                    propertyDescriptorPlus.CustomPropertyType = typeOverride;
                    preprocessedPropertyDescriptorCollection.Add(propertyDescriptorPlus);

                    Attribute attribute2 = descriptor.Attributes[typeof(PropertyGridOrderAttribute)];
                    if (attribute2 != null)
                    {
                        PropertyGridOrderAttribute attributeInstance = ((PropertyGridOrderAttribute)attribute2);
                        orderedPropertyList.Add(new PropertyGridOrderPair(descriptor.Name, attributeInstance.Order));
                    }
                    else
                    {
                        // A property without the order attribute sorts as order 0, ahead of any
                        // positive order.
                        orderedPropertyList.Add(new PropertyGridOrderPair(descriptor.Name, 0));
                    }
                }
            }
            // This uses PropertyGridOrderPair.CompareTo. For example, ("Width",0), ("Color",0) and
            // ("Font",1) sort to Color, Width, Font.
            orderedPropertyList.Sort();

            List<string> orderedPropertyNameList = new List<string>();
            foreach (PropertyGridOrderPair strTemp in orderedPropertyList)
            {
                orderedPropertyNameList.Add(strTemp.Name);
            }

            PropertyDescriptorCollection orderedPropertyDescriptorCollection = new PropertyDescriptorCollection(preprocessedPropertyDescriptorCollection.ToArray());
            // Sort(string[]) places the named descriptors first, in the order of the array, and
            // every visible property is in that array, so the sorted pair order decides the final
            // order.
            return orderedPropertyDescriptorCollection.Sort(orderedPropertyNameList.ToArray());
        }
    }

    /// <summary>
    /// Properties without this attribute count as order 0 in GetProperties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyGridOrderAttribute : Attribute
    {
        private int m_Order;
        public int Order
        {
            get { return m_Order; }
        }

        public PropertyGridOrderAttribute(int order) { m_Order = order; }
    }

    /// <summary>
    /// The named method is looked up on the object's own type, may be public or non-public, must
    /// take no arguments and must return a Type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DynamicPropertyTypeAttribute : Attribute
    {
        private string m_PropertyTypeMethodName;
        public string PropertyTypeMethodName
        {
            get { return m_PropertyTypeMethodName; }
        }

        public DynamicPropertyTypeAttribute(string a_PropertyTypeMethodName) { m_PropertyTypeMethodName = a_PropertyTypeMethodName; }
    }

    /// <summary>
    /// The named method must be public, take no arguments and return a bool; false hides the
    /// property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DynamicPropertyVisibilityAttribute : Attribute
    {
        private string m_PropertyVisibilityMethodName;
        public string PropertyVisibilityMethodName
        {
            get { return m_PropertyVisibilityMethodName; }
        }

        public DynamicPropertyVisibilityAttribute(string a_PropertyVisibilityMethodName) { m_PropertyVisibilityMethodName = a_PropertyVisibilityMethodName; }
    }

    /// <summary>
    /// Pairs a property name with its order number so GetProperties can sort the names.
    /// </summary>
    public class PropertyGridOrderPair : IComparable
    {
        private string m_Name = null;
        private int m_Order = 0;

        public string Name // podporis jenom cteni ... takze zme tu vlastnost nastavuješ pouze kdepak v konstruktoru
        {
            get { return m_Name; }
        }

        public PropertyGridOrderPair(string name, int order)
        {
            m_Name = name;
            m_Order = order;
        }

        /// <summary>
        /// The argument must be a PropertyGridOrderPair; any other type throws at the cast. A lower
        /// order sorts first, and equal orders fall back to string.Compare on the names, which is
        /// culture-sensitive.
        /// </summary>
        public int CompareTo(object obj)
        {
            int iRecordID = ((PropertyGridOrderPair)obj).m_Order;

            if (iRecordID == m_Order)
            {
                string strOtherName = ((PropertyGridOrderPair)obj).m_Name;
                return string.Compare(m_Name, strOtherName);
            }
            else if (iRecordID > m_Order)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

    }

    #region Attributes
    /// <summary>
    /// Class for associating name, order and custom data information with another class.
    /// </summary>
    public class AdditionalClassInformationAttribute : Attribute
    {
        /// <summary>
        /// Name of the class being described.
        /// </summary>
        public String Name;

        /// <summary>
        /// Order index of the class being described.
        /// </summary>
        public Int32 OrderIndex = -1;

        /// <summary>
        /// Flag indicating if the class being described is the default one.
        /// </summary>
        public Boolean IsDefault;

        /// <summary>
        /// Flag indicating if the class being described should be used.
        /// </summary>
        public Boolean Enabled = true;

        /// <summary>
        /// Custom data dictionary, with String keys and String entries.
        /// Designed to decouple and abstract specific Additional Class Information as much as possile.
        /// </summary>
        public Dictionary<String, String> AdditionalDataCollection = null;

        /// <summary>
        /// AdditionalClassInformation constructor.
        /// </summary>
        public AdditionalClassInformationAttribute(String a_Name, Int32 a_OrderIndex, Boolean a_IsDefault)
        {
            Name = a_Name;
            OrderIndex = a_OrderIndex;
            IsDefault = a_IsDefault;
        }

        /// <summary>
        /// AdditionalClassInformation constructor.
        /// </summary>
        public AdditionalClassInformationAttribute(String a_Name, Int32 a_OrderIndex, Boolean a_IsDefault, Boolean a_Enabled)
        {
            Name = a_Name;
            OrderIndex = a_OrderIndex;
            IsDefault = a_IsDefault;
            Enabled = a_Enabled;
        }

        /// <summary>
        /// AdditionalClassInformation constructor.
        /// </summary>
        public AdditionalClassInformationAttribute(String a_Name, KeyValuePair<String, String>[] a_AdditionalData)
        {
            // Left unset here: OrderIndex stays -1, IsDefault stays false and Enabled stays true.
            Name = a_Name;

            if (a_AdditionalData != null)
            {
                // The field initializer sets the collection to null, so this check always creates
                // a new dictionary in the constructor.
                if (AdditionalDataCollection == null)
                {
                    AdditionalDataCollection = new Dictionary<string, string>();
                }

                foreach (KeyValuePair<String, String> additionalData in a_AdditionalData)
                {
                    // Dictionary.Add throws ArgumentException on a duplicate key and
                    // ArgumentNullException on a null key, so the array must hold distinct,
                    // non-null keys.
                    AdditionalDataCollection.Add(additionalData.Key, additionalData.Value);
                }
            }
        }

        /// <summary>
        /// AdditionalClassInformation constructor.
        /// </summary>
        public AdditionalClassInformationAttribute(String a_Name, String[] a_KeyValueStrings)
        {
            Name = a_Name;

            // At least two strings are needed; a null array or a single string leaves
            // AdditionalDataCollection null.
            if (a_KeyValueStrings != null && (a_KeyValueStrings.Length / 2) >= 1)
            {
                if (AdditionalDataCollection == null)
                {
                    AdditionalDataCollection = new Dictionary<string, string>();
                }

                // Strings are read as consecutive key/value pairs, and an odd last string is
                // ignored. For example, five strings give i = 0 and 2, which makes two entries and
                // drops the fifth.
                for (int i = 0; i < a_KeyValueStrings.Length - 1; i += 2)
                {
                    AdditionalDataCollection.Add(a_KeyValueStrings[i], a_KeyValueStrings[i + 1]);
                }
            }
        }

    }//end of AdditionalClassInformation class

    #endregion


}//end of LibCore namespace
