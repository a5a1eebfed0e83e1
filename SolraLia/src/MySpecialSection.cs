/*
 * Defines a custom configuration section whose four properties store their values in the base
 * ConfigurationSection property bag, each under one of the private key constants. The static Test
 * method opens the running executable's configuration and looks up the section under
 * "mySpecialSection", adding a new instance if it is not found. It then assigns sample values to
 * all four properties and saves the configuration.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace SolraLia
{
    /// <summary>
    /// MySpecialSection
    /// </summary>
    public class MySpecialSection : System.Configuration.ConfigurationSection
    {
        /// <summary>
        /// Each key appears in both the property's attribute and its indexer calls, so the two
        /// always name the same stored entry.
        /// </summary>
        private const string configSomeString = "someString";
        private const string configSomeInteger = "someInteger";
        private const string configTimeout = "timeout";

        /// <summary>
        /// When the file has no someString attribute, the getter returns "default", and SomeInteger
        /// likewise returns 1.
        /// </summary>
        [ConfigurationProperty(MySpecialSection.configSomeString, DefaultValue = "default")]
        /// <summary>
        /// get set Свойство
        /// </summary>
        public string SomeString
        {
            get
            {
                // The cast to string succeeds because the property bag holds the value under the
                // type declared by this property.
                return (string)base[MySpecialSection.configSomeString];
            }
            set
            {
                base[MySpecialSection.configSomeString] = value;
            }
        }

        [ConfigurationProperty(MySpecialSection.configSomeInteger, DefaultValue = 1)]
        /// <summary>
        /// Свойство
        /// </summary>
        public int SomeInteger
        {
            get
            {
                return (int)base[MySpecialSection.configSomeInteger];
            }
            set
            {
                base[MySpecialSection.configSomeInteger] = value;
            }
        }

        [ConfigurationProperty(MySpecialSection.configTimeout)]
        /// <summary>
        /// Свойство
        /// </summary>
        public TimeSpan Timeout
        {
            get
            {
                return (TimeSpan)base[MySpecialSection.configTimeout];
            }
            set
            {
                base[MySpecialSection.configTimeout] = value;
            }
        }


        private const string configMyDictionary = "myDictionary";

        [ConfigurationProperty(MySpecialSection.configMyDictionary)]
        /// <summary>
        /// get set Свойство
        /// </summary>
        public Dictionary<string, object> myDictionary
        {
            get
            {
                return (Dictionary<string, object>)base[MySpecialSection.configMyDictionary];
            }
            set
            {
                base[MySpecialSection.configMyDictionary] = value;
            }
        }

        /// <summary>
        /// Test
        /// </summary>
        public static void Test()
        {
            System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            // The "as" cast gives null both when no section has this name and when the stored
            // section is of another type.
            MySpecialSection mySpecialSection = config.Sections["mySpecialSection"] as MySpecialSection;

            if (mySpecialSection == null)
            {
                mySpecialSection = new MySpecialSection();
                // Registering the new instance under the same name makes config.Save write it into
                // the file.
                config.Sections.Add("mySpecialSection", mySpecialSection);
            }

            // TimeSpan.FromMinutes(4.0) yields 00:04:00.
            mySpecialSection.Timeout = TimeSpan.FromMinutes(4.0);
            mySpecialSection.SomeInteger = 15;
            mySpecialSection.SomeString = "Test!";
            Dictionary<string, object> singleDictionary = new Dictionary<string, object>();
            singleDictionary.Add("Field1", 1);
            singleDictionary.Add("Field2", "string2");
            singleDictionary.Add("Field3", 23.2);
            mySpecialSection.myDictionary = singleDictionary;

            // Any exception from Save is caught and discarded, so Test returns normally whether or
            // not the file was written.
            try
            {
                config.Save();
            }
            catch (Exception)
            {
            }
        }
    } //MySpecialSection
} // SolraLia namespace
