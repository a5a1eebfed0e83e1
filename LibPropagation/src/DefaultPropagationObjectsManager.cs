/*
 * Builds the built-in propagation objects and serves them by name. These cover area extents,
 * matrix settings and descriptors, model properties, terrain descriptors, combiners, per-band new
 * radios, interference, general and proposed-radio settings, and radio query definitions. Each
 * lives in a named category of the shared DefaultObjectsManager. The single instance from Instance
 * starts empty; Initialize stores a Band and runs the populate methods, which either find
 * implementing types by reflection and register them in order-index order, or register one fixed
 * object. Typed Get/Set members then pass a category key through and cast the result, handing the
 * stored band along for default lookups; only the matrix resolution is held here.
 */
using System;
using System.Collections.Generic;

using LibCore;
using LibCore.Data;
using LibCore.Helpers;

using LibRadioEngineering;
using LibRadioEngineering.Helpers;
using LibRadioEngineering.Interfaces;

using LibPropagation.Settings;

namespace LibPropagation
{
    /// <summary>
    /// Process-wide manager reached only through Instance, since the constructor is private; it
    /// holds no objects of its own except the default matrix resolution and the band.
    /// </summary>
    public class DefaultPropagationObjectsManager
    {
        /// <summary>
        /// Volatile so that a thread reading the field outside the lock in Instance sees either
        /// null or a fully constructed manager.
        /// </summary>
        private static volatile DefaultPropagationObjectsManager m_SingletonInstance = null;
        /// <summary>
        /// Lock object used only by Instance for the second, locked null check.
        /// </summary>
        private static volatile object m_SyncRoot = new object();

        /// <summary>
        /// Each category key below is paired with a file-extension constant; the keys are the
        /// strings handed to DefaultObjectsManager to name a category, so changing one moves every
        /// object stored under it.
        /// </summary>
        public const string c_keyAreaExtentCategory = "AreaExtentCategory";
        public const string c_keyAreaExtentCategoryFileExtension = "rcAreaExtent";

        public const string c_keyPropagationModelPropertiesCategory = "PropagationModelPropertiesCategory";
        public const string c_keyPropagationModelPropertiesCategoryFileExtension = "braveViaationModelProperties";

        /// <summary>
        /// Key for profile model properties; this class never fills it during Initialize, but it
        /// has its own default name, getters and setter.
        /// </summary>
        public const string c_keyProfilePropagationModelPropertiesCategory = "ProfilePropagationModelPropertiesCategory";
        public const string c_keyProfilePropagationModelPropertiesCategoryFileExtension = "rcProfilePropagationModelProperties";

        public const string c_keyPropagationTerrainDescriptorCategory = "PropagationTerrainDescriptorCategory";
        public const string c_keyPropagationTerrainDescriptorCategoryFileExtension = "braveViaationTerrainDescriptor";

        /// <summary>
        /// Default radios are not filed under this key; PopulateCategoryCollections_NewRadio uses
        /// per-band keys built by GetNewRadioCategoryName.
        /// </summary>
        public const string c_keyDefaultRadioCategory = "DefaultRadioCategory";
        public const string c_keyDefaultRadioCategoryFileExtension = "rcRadio";

        public const string c_keyContourDescriptorsCategory = "ContourDescriptorsCategory";
        public const string c_keyContourDescriptorsCategoryFileExtension = "rcContourDescriptor";

        public const string c_keyMatrixCombinerCategory = "MatrixCombinerCategory";
        public const string c_keyMatrixCombinerCategoryFileExtension = "rcMatrixCombiner";

        public const string c_keyPropagationMatrixSettingsCategory = "MatrixSettingsCategory";
        public const string c_keyPropagationMatrixSettingsCategoryFileExtension = "rcMatrixSettings";

        public const string c_keyPropagationMatrixDescriptorsCategory = "MatrixDescriptorsCategory";
        public const string c_keyPropagationMatrixDescriptorsCategoryFileExtension = "rcMatrixDescriptors";

        public const string c_keyInterferenceSettingsCategory = "InterferenceSettingsCategory";
        public const string c_keyInterferenceSettingsCategoryFileExtension = "rcInterferenceSettings";

        public const string c_keyProposedRadioPropertiesCategory = "ProposedRadioProperties";
        public const string c_keyProposedRadioPropertiesCategoryFileExtension = "rcProposedRadio";

        public const string c_keyRadioQueryDefinitionCategory = "RadioQueryDefinitionCategory";
        public const string c_keyRadioQueryDefinitionCategoryFileExtension = "rcRadioQueryDefinition";

        public const string c_keyPropagationGeneralSettingsCategory = "PropagationGeneralSettingsCategory";
        public const string c_keyPropagationGeneralSettingsCategoryFileExtension = "braveViaationGeneralSettings";

        /// <summary>
        /// Kept in this class rather than in DefaultObjectsManager, so it has no named category and
        /// is shared by every caller of DefaultMatrixResolution and DefaultMatrixResolutionString.
        /// </summary>
        private PropagationMatrixResolution m_DefaultMatrixResolution = new PropagationMatrixResolution();

        /// <summary>
        /// Band passed to DefaultObjectsManager on every default-object lookup and on
        /// GetAreaExtent; it stays null until Initialize(Band) sets it or a caller assigns the
        /// field.
        /// </summary>
        public Band m_Band = (Band)null;

        /// <summary>
        /// Empty constructor: no category is filled here, so Initialize (or the individual populate
        /// methods) must run before the categories hold any built-in entries.
        /// </summary>
        private DefaultPropagationObjectsManager()
        {
        }

        /// <summary>
        /// Re-runs population with whatever band is already stored, which is null on a fresh
        /// instance.
        /// </summary>
        public void Initialize()
        {
            Initialize(m_Band);
        }

        /// <summary>
        /// Stores the band first so later default lookups use it, then registers every built-in
        /// category; each step files objects under their names, so calling this again re-registers
        /// the same names.
        /// </summary>
        public void Initialize(Band a_Band)
        {
            m_Band = a_Band;

            PopulateCategoryCollection_AreaExtents();
            PopulateCategoryCollection_PropagationMatrixSettings();
            PopulateCategoryCollection_PropagationMatrixDescriptors();
            PopulateCategoryCollection_PropagationModelProperties();
            PopulateCategoryCollection_PropagationTerrainDescriptor();
            PopulateCategoryCollection_MatrixCombiners();
            PopulateCategoryCollections_NewRadio();
            PopulateCategoryCollection_InterferenceSettings();
            PopulateCategoryCollection_PropagationGeneralSettings();
            PopulateCategoryCollection_ProposedRadioProperties();

        } // Initialize()

        // Static singleton property
        public static DefaultPropagationObjectsManager Instance
        {
            // Double-checked locking: the first null test avoids taking the lock once the instance
            // exists, and the second, inside the lock, keeps two threads that both saw null from
            // creating two managers.
            get
            {
                if (m_SingletonInstance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_SingletonInstance == null)
                        {
                            m_SingletonInstance = new DefaultPropagationObjectsManager();
                        } // if ()

                    } // lock()

                } // if ()

                // The instance returned here is not initialized; it holds no categories until
                // Initialize has been called.
                return m_SingletonInstance;
            } // get()

        } // property Instance

        /// <summary>
        /// Registers one object per type that implements IPropagationAreaExtent, named and ordered
        /// from its AdditionalClassInformationAttribute, then files them with SetAreaExtent in
        /// ascending order index.
        /// </summary>
        public void PopulateCategoryCollection_AreaExtents()
        {
			Type[] 						    typeAreaExtentArray = TypeHelper.GetTypesImplementingInterface(typeof(IPropagationAreaExtent).FullName);
			// Keyed by order index, so the list is sorted by it; the capacity is only the number
			// of candidate types.
			SortedList<int, IPropagationAreaExtent> areaExtentList 		= new SortedList<int, IPropagationAreaExtent>(typeAreaExtentArray.Length);

			string							name = null;
			// -1 is the order index used for any type without the attribute, which places it
			// before every type with a non-negative index.
			int								orderIndex = -1;
			
			foreach (Type t in typeAreaExtentArray)
			{
				// The base class is skipped so only concrete extents are offered.
				if (t != typeof(BaseAreaExtent))
				{
					object[] attribArray = t.GetCustomAttributes(typeof(AdditionalClassInformationAttribute), true);
					
					// Both values are reset per type so a type without the attribute does not
					// inherit the previous type's name or index.
					name = null;
					orderIndex = -1;
					if ((attribArray != null) && (attribArray.Length > 0))
					{
						AdditionalClassInformationAttribute attrib = attribArray[0] as AdditionalClassInformationAttribute;
						
						if (attrib != null)
						{
							// A type marked as disabled is left out entirely and is never
							// instantiated.
							if (attrib.Enabled == false)
							{
								continue;
							}
							name = attrib.Name;
							orderIndex = attrib.OrderIndex;
						}
					}
					
					// A null or empty attribute name falls back to the CLR type name, e.g. a type
					// called CircleExtent without a name would be filed as "CircleExtent".
					if (String.IsNullOrEmpty(name))
					{
						name = t.Name;
					}
					
					// The bool argument asks Activator for a public parameterless constructor
					// only, so every registered extent type needs one.
					IPropagationAreaExtent area = Activator.CreateInstance(t, false) as IPropagationAreaExtent;
					// The name is set on the object because the registration loop reads it back as
					// the storage key.
					area.Name = name;
					
					// SortedList.Add throws ArgumentException on a duplicate key, so two enabled
					// extent types with the same order index, or two without an index (both -1),
					// stop population with an exception.
					areaExtentList.Add(orderIndex, area);
				} // if()
			}
			
			// Read by position, in order index order; the indexes need not run without gaps.
			for (int i = 0; i < areaExtentList.Count; i++)
			{
				IPropagationAreaExtent ae = areaExtentList.Values[i];
				if (ae != null)
				{
					// Passing false records these as built-in objects rather than user objects.
					SetAreaExtent(ae.Name, ae, false);
				} // if()
			} // for i
			
		} // PopulateCategoryCollection_AreaExtents
		
		/// <summary>
		/// Name of the default entry in the area-extent category, read and written through
		/// DefaultObjectsManager under the category key.
		/// </summary>
		public string DefaultAreaExtentName
		{
		    get
		    {
		        return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyAreaExtentCategory);
		    } // get()

		    set
		    {
		        DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyAreaExtentCategory, value);
		    } // set()

		} // property DefaultAreaExtentName

        /// <summary>
        /// Live category collection from DefaultObjectsManager, not a copy made here.
        /// </summary>
        public Collection CategoryCollection_AreaExtents
        {
            get
            {
                return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyAreaExtentCategory);

            } // CategoryCollection_AreaExtents

        } // property CategoryCollection_AreaExtents

        /// <summary>
        /// The a_Duplicate flag and the stored band are handed straight to DefaultObjectsManager;
        /// the result is null if the stored object is not an IPropagationAreaExtent.
        /// </summary>
        public IPropagationAreaExtent GetDefaultAreaExtent(bool a_Duplicate)
        {
		    return DefaultObjectsManager.Instance.GetDefaultObject(c_keyAreaExtentCategory, a_Duplicate, m_Band) as IPropagationAreaExtent;
		} // GetDefaultAreaExtent

        public IPropagationAreaExtent GetAreaExtent(string a_Name, bool a_Duplicate)
        {
            // Unlike the other named lookups in this class, this one also passes the band and a
            // trailing true.
            return DefaultObjectsManager.Instance.GetObject(c_keyAreaExtentCategory, a_Name, a_Duplicate, m_Band, true) as IPropagationAreaExtent;
        } // GetAreaExtent

        /// <summary>
        /// The name is the key in the category; registering the same name again goes to
        /// DefaultObjectsManager.SetObject with that same key.
        /// </summary>
        public void SetAreaExtent(string a_Name, IPropagationAreaExtent a_Object, bool a_IsUserObject)
        {
		    DefaultObjectsManager.Instance.SetObject(c_keyAreaExtentCategory, a_Name, a_Object, a_IsUserObject);
	    } // SetAreaExtent

        /// <summary>
        /// Registers one PropagationMatrixSettings under a fixed name that is both its Name and its
        /// category key.
        /// </summary>
        public void PopulateCategoryCollection_PropagationMatrixSettings()
        {
            PropagationMatrixSettings pms = new PropagationMatrixSettings();
            pms.Name = "Default Matrix Settings";

            this.SetPropagationMatrixSettings(pms.Name, pms, false);

        } // PopulateCategoryCollection_PropagationMatrixSettings()

        public string DefaultPropagationMatrixSettingsName
        {
            get
            {
                return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyPropagationMatrixSettingsCategory);
            } // get()

            set
            {
                DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyPropagationMatrixSettingsCategory, value);
            } // set()

        } // property DefaultPropagationMatrixSettingsName

        public Collection CategoryCollection_PropagationMatrixSettings
        {
            get
            {
                return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyPropagationMatrixSettingsCategory);

            } // CategoryCollection_PropagationMatrixSettings

        } // property CategoryCollection_PropagationMatrixSettings

        /// <summary>
        /// Fetches the category's default entry using the stored band; a non-matching type comes
        /// back as null because of the as cast.
        /// </summary>
        public PropagationMatrixSettings GetDefaultPropagationMatrixSettings(bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetDefaultObject(c_keyPropagationMatrixSettingsCategory, a_Duplicate, m_Band) as PropagationMatrixSettings;
        } // GetDefaultPropagationMatrixSettings()

        /// <summary>
        /// Named lookup without the band; the same pattern holds for every other Get…(name,
        /// duplicate) below except GetAreaExtent.
        /// </summary>
        public PropagationMatrixSettings GetPropagationMatrixSettings(string a_Name, bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetObject(c_keyPropagationMatrixSettingsCategory, a_Name, a_Duplicate) as PropagationMatrixSettings;
        } // GetPropagationMatrixSettings()

        public void SetPropagationMatrixSettings(string a_Name, PropagationMatrixSettings a_Object, bool a_IsUserObject)
        {
            DefaultObjectsManager.Instance.SetObject(c_keyPropagationMatrixSettingsCategory, a_Name, a_Object, a_IsUserObject);
        } // SetPropagationMatrixSettings()

        /// <summary>
        /// Registers one PropagationMatrixDescriptor named "Field Strength"; that string is also
        /// its key.
        /// </summary>
        public void PopulateCategoryCollection_PropagationMatrixDescriptors()
        {
            PropagationMatrixDescriptor pmd;

            pmd = new PropagationMatrixDescriptor();
            pmd.Name = "Field Strength";
            this.SetPropagationMatrixDescriptor(pmd.Name, pmd, false);
        } // PopulateCategoryCollection_PropagationMatrixDescriptors()

        public string DefaultPropagationMatrixDescriptorName
        {
            get
            {
                return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyPropagationMatrixDescriptorsCategory);
            } // get()

            set
            {
                DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyPropagationMatrixDescriptorsCategory, value);
            } // set()

        } // property DefaultPropagationMatrixDescriptorName

        public Collection CategoryCollection_PropagationMatrixDescriptors
        {
            get
            {
                return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyPropagationMatrixDescriptorsCategory);

            } // CategoryCollection_PropagationMatrixDescriptors

        } // property CategoryCollection_PropagationMatrixDescriptors

        /// <summary>
        /// Default descriptor lookup with the stored band; null if the entry is not a
        /// PropagationMatrixDescriptor.
        /// </summary>
        public PropagationMatrixDescriptor GetDefaultPropagationMatrixDescriptor(bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetDefaultObject(c_keyPropagationMatrixDescriptorsCategory, a_Duplicate, m_Band) as PropagationMatrixDescriptor;
        } // GetDefaultPropagationMatrixDescriptor()

        public PropagationMatrixDescriptor GetPropagationMatrixDescriptor(string a_Name, bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetObject(c_keyPropagationMatrixDescriptorsCategory, a_Name, a_Duplicate) as PropagationMatrixDescriptor;
        } // GetPropagationMatrixDescriptor()

        public void SetPropagationMatrixDescriptor(string a_Name, PropagationMatrixDescriptor a_Object, bool a_IsUserObject)
        {
            DefaultObjectsManager.Instance.SetObject(c_keyPropagationMatrixDescriptorsCategory, a_Name, a_Object, a_IsUserObject);
        } // SetPropagationMatrixDescriptor()

        /// <summary>
        /// Same discovery pattern as area extents, but names and order come from
        /// PropagationModelAttribute, no type is excluded and there is no enabled check, so every
        /// returned type is instantiated.
        /// </summary>
        public void PopulateCategoryCollection_PropagationModelProperties()
		{
			Type[] 					 	 propModelPropertiesTypes = TypeHelper.GetTypesImplementingInterface(typeof(IPropagationModelProperties).FullName);
			SortedList<int,IPropagationModelProperties> propModelPropsList 		= new SortedList<int, IPropagationModelProperties>(propModelPropertiesTypes.Length);
			
			string							name = null;
			int								orderIndex = -1;
			foreach (Type t in propModelPropertiesTypes)
			{
				// Attributes are read with inheritance on, so a subclass without its own attribute
				// picks up its base class's name and index.
				object[] attribArray = t.GetCustomAttributes(typeof(PropagationModelAttribute), true);
				
				name = null;
				orderIndex = -1;
				if ((attribArray != null) && (attribArray.Length > 0))
				{
					PropagationModelAttribute attrib = attribArray[0] as PropagationModelAttribute;
					
					if (attrib != null)
					{
						// The display name comes from PropagationModelName rather than a Name
						// property.
						name = attrib.PropagationModelName;
						orderIndex = attrib.OrderIndex;
					}
				}
				
				if (String.IsNullOrEmpty(name))
				{
					name = t.Name;
				}
				
				// Needs a public parameterless constructor, as with area extents.
				IPropagationModelProperties model = Activator.CreateInstance(t, false) as IPropagationModelProperties;
				model.Name = name;
				
				// A repeated order index, including two types without the attribute at -1, makes
				// SortedList.Add throw.
				propModelPropsList.Add(orderIndex, model);
			}
			
			for (int i = 0; i < propModelPropsList.Count; i++)
			{
				IPropagationModelProperties pm = propModelPropsList[i];
				if (pm != null)
				{
					SetPropagationModelProperties(pm.Name, pm, false);
				} // if()
			} // for i
			
		} // PopulateCategoryCollection_PropagationModelProperties
        
        /// <summary>
        /// Default name for ordinary model properties; profile model properties keep a separate
        /// default under their own key.
        /// </summary>
        public string DefaultPropagationModelPropertiesName
        {
            get
            {
                return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyPropagationModelPropertiesCategory);
            } // get()

            set
            {
                DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyPropagationModelPropertiesCategory, value);
            } // set()
            
        } // property DefaultPropagationModelPropertiesName

        /// <summary>
        /// Separate default name for the profile category, so it can point at a different model
        /// than DefaultPropagationModelPropertiesName.
        /// </summary>
        public string DefaultProfilePropagationModelPropertiesName
        {
            get
            {
                return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyProfilePropagationModelPropertiesCategory);
            } // get()

            set
            {
                DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyProfilePropagationModelPropertiesCategory, value);
            } // set()
            
        } // property DefaultProfilePropagationModelPropertiesName
        
        public Collection CategoryCollection_PropagationModelProperties
        {
            get
            {
                return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyPropagationModelPropertiesCategory);

            } // CategoryCollection_PropagationModelProperties

        } // property CategoryCollection_PropagationModelProperties

        public Collection CategoryCollection_ProfilePropagationModelProperties
        {
            get
            {
                return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyProfilePropagationModelPropertiesCategory);

            } // CategoryCollection_ProfilePropagationModelProperties

        } // property CategoryCollection_ProfilePropagationModelProperties

        /// <summary>
        /// Default lookup in the ordinary model-properties category with the stored band.
        /// </summary>
        public IPropagationModelProperties GetDefaultPropagationModelProperties(bool a_Duplicate)
        {
		    return DefaultObjectsManager.Instance.GetDefaultObject(c_keyPropagationModelPropertiesCategory, a_Duplicate, m_Band) as IPropagationModelProperties;
		} // GetDefaultPropagationModelProperties

        /// <summary>
        /// Same as the ordinary default lookup but against the profile category key.
        /// </summary>
        public IPropagationModelProperties GetDefaultProfilePropagationModelProperties(bool a_Duplicate)
        {
		    return DefaultObjectsManager.Instance.GetDefaultObject(c_keyProfilePropagationModelPropertiesCategory, a_Duplicate, m_Band) as IPropagationModelProperties;
		} // GetDefaultProfilePropagationModelProperties
		
        public IPropagationModelProperties GetPropagationModelProperties(string a_Name, bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetObject(c_keyPropagationModelPropertiesCategory, a_Name, a_Duplicate) as IPropagationModelProperties;
        } // GetPropagationModelProperties

        public IPropagationModelProperties GetProfilePropagationModelProperties(string a_Name, bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetObject(c_keyProfilePropagationModelPropertiesCategory, a_Name, a_Duplicate) as IPropagationModelProperties;
        } // GetProfilePropagationModelProperties

        /// <summary>
        /// Writes to the ordinary category only; profile entries go through
        /// SetProfilePropagationModelProperties.
        /// </summary>
        public void SetPropagationModelProperties(string a_Name, IPropagationModelProperties a_Object, bool a_IsUserObject)
        {
		    DefaultObjectsManager.Instance.SetObject(c_keyPropagationModelPropertiesCategory, a_Name, a_Object, a_IsUserObject);
	    } // SetPropagationModelProperties

        public void SetProfilePropagationModelProperties(string a_Name, IPropagationModelProperties a_Object, bool a_IsUserObject)
        {
		    DefaultObjectsManager.Instance.SetObject(c_keyProfilePropagationModelPropertiesCategory, a_Name, a_Object, a_IsUserObject);
	    } // SetProfilePropagationModelProperties

        /// <summary>
        /// Registers one terrain descriptor under the Name its constructor gives it, unlike the
        /// matrix settings and descriptors, whose names are set here.
        /// </summary>
        public void PopulateCategoryCollection_PropagationTerrainDescriptor()
        {
            PropagationTerrainDescriptor ptd;

            ptd = new PropagationTerrainDescriptor();
            String name = ptd.Name;
            this.SetPropagationTerrainDescriptor(name, ptd, false);
        } // PopulateCategoryCollection_PropagationTerrainDescriptor()

        public string DefaultPropagationTerrainDescriptorName
        {
            get
            {
                return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyPropagationTerrainDescriptorCategory);
            } // get()

            set
            {
                DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyPropagationTerrainDescriptorCategory, value);
            } // set()
            
        } // property DefaultPropagationTerrainDescriptorName
        
        public Collection CategoryCollection_PropagationTerrainDescriptor
        {
            get
            {
                return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyPropagationTerrainDescriptorCategory);

            } // CategoryCollection_PropagationTerrainDescriptor

        } // property CategoryCollection_PropagationTerrainDescriptor

        /// <summary>
        /// Default terrain descriptor with the stored band; null if the stored object has another
        /// type.
        /// </summary>
        public PropagationTerrainDescriptor GetDefaultPropagationTerrainDescriptor(bool a_Duplicate)
        {
		    return DefaultObjectsManager.Instance.GetDefaultObject(c_keyPropagationTerrainDescriptorCategory, a_Duplicate, m_Band) as PropagationTerrainDescriptor;
		} // GetDefaultPropagationTerrainDescriptor
		
        public PropagationTerrainDescriptor GetPropagationTerrainDescriptor(string a_Name, bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetObject(c_keyPropagationTerrainDescriptorCategory, a_Name, a_Duplicate) as PropagationTerrainDescriptor;
        } // GetPropagationTerrainDescriptor

        public void SetPropagationTerrainDescriptor(string a_Name, PropagationTerrainDescriptor a_Object, bool a_IsUserObject)
        {
		    DefaultObjectsManager.Instance.SetObject(c_keyPropagationTerrainDescriptorCategory, a_Name, a_Object, a_IsUserObject);
	    } // SetPropagationTerrainDescriptor

	    /// <summary>
	    /// Returns the held object itself, so changes a caller makes to it are seen by every later
	    /// caller.
	    /// </summary>
	    public PropagationMatrixResolution DefaultMatrixResolution
	    {
	        get
	        {
	            return m_DefaultMatrixResolution;
	        } // get()

	        set
	        {
	            // Replaces the shared resolution object for all later readers.
	            m_DefaultMatrixResolution = value;
	        }  // set()

	    } // DefaultMatrixResolution

	    /// <summary>
	    /// Reads and writes the string form on the current resolution object, so setting it changes
	    /// the object DefaultMatrixResolution returns.
	    /// </summary>
	    public string DefaultMatrixResolutionString
	    {
	        get
	        {
	            return m_DefaultMatrixResolution.ResolutionString;
	        } // get()

	        set
	        {
	            m_DefaultMatrixResolution.ResolutionString = value;
	        } // set()

	    } // property DefaultMatrixResolutionString

	    /// <summary>
	    /// Returns the stored resolution string, or the literal below when it is null or empty.
	    /// </summary>
	    public string GetDefaultResolutionString(bool a_Duplicate)
	    {
	        string res = m_DefaultMatrixResolution.ResolutionString;
	        if (String.IsNullOrEmpty(res))
	        {
	            res = "30 \"";
	        }

	        // String.Clone returns the same instance; since strings are immutable the caller still
	        // cannot change the stored value through it.
	        return res.Clone() as string;
	    } // GetDefaultResolutionString()

        /// <summary>
        /// Same discovery pattern for ICombiner types, named and ordered by
        /// AdditionalClassInformationAttribute but without the enabled check used for area extents.
        /// </summary>
        public void PopulateCategoryCollection_MatrixCombiners()
        {
	        Type[] 					    typeMatrixCombinerArray = TypeHelper.GetTypesImplementingInterface(typeof(ICombiner).FullName);
	        SortedList<int, Combiner>   matrixCombinerList = new SortedList<int, Combiner>(typeMatrixCombinerArray.Length);

            string						name = null;
			int							orderIndex = -1;
			
			foreach (Type t in typeMatrixCombinerArray)
			{
			    // Exclude the base types
                if ((t != typeof(ICombiner)) && (t != typeof(Combiner)) && (t != typeof(CombinerCode)))
				{
					object[] attribArray = t.GetCustomAttributes(typeof(AdditionalClassInformationAttribute), true);
					
					name = null;
					orderIndex = -1;

                    if ((attribArray != null) && (attribArray.Length > 0))
					{
						AdditionalClassInformationAttribute attrib = attribArray[0] as AdditionalClassInformationAttribute;
						
						if (attrib != null)
						{
							name = attrib.Name;
							orderIndex = attrib.OrderIndex;
						}
					}
					
					if (String.IsNullOrEmpty(name))
					{
						name = t.Name;
					}
					
					// Types that implement ICombiner but do not derive from Combiner give null
					// from the as cast.
					Combiner comb = Activator.CreateInstance(t, false) as Combiner;
					comb.Name = name;

					// A duplicated order index, or more than one combiner type with no attribute,
					// makes SortedList.Add throw.
					matrixCombinerList.Add(orderIndex, comb);
				} // if()

			}
			
			// Read by position, in order index order; the indexes need not run without gaps.
			for (int i = 0; i < matrixCombinerList.Count; i++)
			{
				Combiner comb = matrixCombinerList.Values[i];
				if (comb != null)
				{
					SetMatrixCombiner(comb.Name, comb, false);
				} // if()

			} // for i

	    } // PopulateCategoryCollection_MatrixCombiners

	    /// <summary>
	    /// Default combiner name under the combiner category key.
	    /// </summary>
	    public string DefaultName_MatrixCombiner
	    {
	        get
	        {
	            return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyMatrixCombinerCategory);
	        } // get()

	        set
	        {
	            DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyMatrixCombinerCategory, value);
	        } // set()
	        
	    } // DefaultName_MatrixCombiner

	    public Collection CategoryCollection_MatrixCombiners
	    {
	        get
	        {
	            return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyMatrixCombinerCategory);

	        } // get()

	    } // CategoryCollection_MatrixCombiners

	    /// <summary>
	    /// Default combiner lookup with the stored band; null if the entry is not a Combiner.
	    /// </summary>
	    public Combiner GetDefaultMatrixCombiner(bool a_Duplicate)
	    {
		    return DefaultObjectsManager.Instance.GetDefaultObject(c_keyMatrixCombinerCategory, a_Duplicate, m_Band) as Combiner;
		} // GetDefaultMatrixCombiner

        public Combiner GetMatrixCombiner(string a_Name, bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetObject(c_keyMatrixCombinerCategory, a_Name, a_Duplicate) as Combiner;
        } // GetMatrixCombiner

        public void SetMatrixCombiner(string a_Name, Combiner a_Object, bool a_IsUserObject)
        {
		    DefaultObjectsManager.Instance.SetObject(c_keyMatrixCombinerCategory, a_Name, a_Object, a_IsUserObject);
	    } // SetMatrixCombiner

        /// <summary>
        /// Builds one default radio for each of seven bands with RadioHelper and files each in its
        /// own per-band category; the band stored in m_Band plays no part here.
        /// </summary>
        public void PopulateCategoryCollections_NewRadio()
        {
            Band               band = null;
	        IRadio             radio = null;

            band = new Band(BandType.BAND_FM);
	        radio = RadioHelper.CreateDefaultRadioForBand(band);
	        radio.Name = "Default FM Radio";
            // SetNewRadio derives the category from the radio's own Band, so each radio lands
            // under its band's key, not under c_keyDefaultRadioCategory.
            SetNewRadio(radio.Name, radio, false);
	        
	        band = new Band(BandType.BAND_TV);
	        radio = RadioHelper.CreateDefaultRadioForBand(band);
	        radio.Name = "Default TV Radio";
            SetNewRadio(radio.Name, radio, false);

	        band = new Band(BandType.BAND_VHFLO);
	        radio = RadioHelper.CreateDefaultRadioForBand(band);
	        radio.Name = "Default VHFLo Radio";
            SetNewRadio(radio.Name, radio, false);
	        
	        band = new Band(BandType.BAND_VHFHI);
	        radio = RadioHelper.CreateDefaultRadioForBand(band);
	        radio.Name = "Default VHFHi Radio";
            SetNewRadio(radio.Name, radio, false);

	        band = new Band(BandType.BAND_UHF);
	        radio = RadioHelper.CreateDefaultRadioForBand(band);
	        radio.Name = "Default UHF Radio";
            SetNewRadio(radio.Name, radio, false);

	        band = new Band(BandType.BAND_800);
	        radio = RadioHelper.CreateDefaultRadioForBand(band);
	        radio.Name = "Default 800 Radio";
            SetNewRadio(radio.Name, radio, false);

            band = new Band(BandType.BAND_MW);
	        radio = RadioHelper.CreateDefaultRadioForBand(band);
	        radio.Name = "Default MW Radio";
            SetNewRadio(radio.Name, radio, false);

	    } // PopulateCategoryCollections_NewRadio

        /// <summary>
        /// Builds the per-band category key from the band's name, e.g. a BandName of "UHF" would
        /// give "New UHF Radio"; two bands with the same BandName share one category.
        /// </summary>
        public static string GetNewRadioCategoryName(Band a_Band)
        {
            string tempKey;

            tempKey = "New " + a_Band.BandName + " Radio";

            return tempKey;
	    } // GetNewRadioCategoryName

        public void SetNewRadio(string a_ObjectName, IRadio a_Object, bool a_IsUserObject)
        {
            // The category comes from the object's band, not from a_ObjectName or m_Band.
            string tempKey = GetNewRadioCategoryName(a_Object.Band);
            DefaultObjectsManager.Instance.SetObject(tempKey, a_ObjectName, a_Object, a_IsUserObject);
	    } // SetNewRadio

        /// <summary>
        /// Returns the collection for the key built from a_Band; a band with no registered radios
        /// gives whatever DefaultObjectsManager returns for an unknown key.
        /// </summary>
        public Collection GetCategoryCollection_NewRadio(Band a_Band)
        {
            string tempKey = GetNewRadioCategoryName(a_Band);
            return DefaultObjectsManager.Instance.GetCategoryCollection(tempKey);
	    } // GetCategoryCollection_NewRadio
        
        public IRadio GetNewRadio(Band a_Band, string a_Name, bool a_Duplicate)
        {
            string tempKey;

            tempKey = GetNewRadioCategoryName(a_Band);
            // Uses the supplied band only to pick the category; the lookup itself is by name.
            return DefaultObjectsManager.Instance.GetObject(tempKey, a_Name, a_Duplicate) as IRadio;
	    } // GetNewRadio
	    
        public IRadio GetDefaultNewRadio(Band a_Band, bool a_Duplicate)
        {
            string tempKey;
            
            tempKey = GetNewRadioCategoryName(a_Band);
		    // The category comes from a_Band, while the band passed on to DefaultObjectsManager is
		    // the stored m_Band.
		    return DefaultObjectsManager.Instance.GetDefaultObject(tempKey, a_Duplicate, m_Band) as IRadio;
		} // GetDefaultNewRadio


        /// <summary>
        /// Registers one general-settings object under a fixed name that doubles as its key.
        /// </summary>
        public void PopulateCategoryCollection_PropagationGeneralSettings()
        {
            PropagationGeneralSettings pms = new PropagationGeneralSettings();
            pms.Name = "Propagation General Settings";

            this.SetPropagationGeneralSettings(pms.Name, pms, false);

        } // PopulateCategoryCollection_PropagationGeneralSettings()

        /// <summary>
        /// Default name for general settings; it has no "Default" prefix but works like the other
        /// default-name properties.
        /// </summary>
        public string PropagationGeneralSettingsName
        {
            get
            {
                return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyPropagationGeneralSettingsCategory);
            } // get()

            set
            {
                DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyPropagationGeneralSettingsCategory, value);
            } // set()

        } // property PropagationGeneralSettingsName

        public Collection CategoryCollection_PropagationGeneralSettings
        {
            get
            {
                return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyPropagationGeneralSettingsCategory);

            } // CategoryCollection_PropagationGeneralSettings definitions

        } // property CategoryCollection_PropagationGeneralSettings definitions

        /// <summary>
        /// This overload returns the category's default entry; the string overload below looks one
        /// up by name instead.
        /// </summary>
        public IPropagationGeneralSettings GetPropagationGeneralSettings(bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetDefaultObject(c_keyPropagationGeneralSettingsCategory, a_Duplicate, m_Band) as IPropagationGeneralSettings;
        } // GetPropagationGeneralSettings()

        public IPropagationGeneralSettings GetPropagationGeneralSettings(string a_Name, bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetObject(c_keyPropagationGeneralSettingsCategory, a_Name, a_Duplicate) as IPropagationGeneralSettings;
        } // GetPropagationGeneralSettings()

        public void SetPropagationGeneralSettings(string a_Name, IPropagationGeneralSettings a_Object, bool a_IsUserObject)
        {
            DefaultObjectsManager.Instance.SetObject(c_keyPropagationGeneralSettingsCategory, a_Name, a_Object, a_IsUserObject);
        } // SetPropagationGeneralSettings()

        /// <summary>
        /// Same discovery pattern for IInterferenceSettings, skipping types whose attribute is
        /// disabled, as area extents do.
        /// </summary>
        public void PopulateCategoryCollection_InterferenceSettings()
        {
	        Type[] 					    IInterferenceSettingsArray = TypeHelper.GetTypesImplementingInterface(typeof(IInterferenceSettings).FullName);
	        // No initial capacity is given; the list grows as types are added.
	        SortedList<int, IInterferenceSettings>  InterferenceSettingsList = new SortedList<int, IInterferenceSettings>();

            string						name = null;
			int							orderIndex = -1;
			
			foreach (Type t in IInterferenceSettingsArray)
			{
				object[] attribArray = t.GetCustomAttributes(typeof(AdditionalClassInformationAttribute), true);
				
				name = null;
				orderIndex = -1;
				
				if ((attribArray != null) && (attribArray.Length > 0))
				{
					AdditionalClassInformationAttribute attrib = attribArray[0] as AdditionalClassInformationAttribute;
					
					if (attrib != null)
					{
						if (attrib.Enabled == false)
						{
							// A disabled type is skipped before it is instantiated.
							continue;
						}
						
						name = attrib.Name;
						orderIndex = attrib.OrderIndex;
					}
				}
				
				if (String.IsNullOrEmpty(name))
				{
					name = t.Name;
				}
				
				// Requires a public parameterless constructor; the variable name is reused from
				// the combiner code but holds interference settings.
				IInterferenceSettings comb = Activator.CreateInstance(t, false) as IInterferenceSettings;
				comb.Name = name;

				// Two enabled interference types with the same order index, or two without one,
				// make SortedList.Add throw.
				InterferenceSettingsList.Add(orderIndex, comb);
			}
			
			// Read by position, in order index order; the indexes need not run without gaps.
			for (int i = 0; i < InterferenceSettingsList.Count; i++)
			{
				IInterferenceSettings comb = InterferenceSettingsList.Values[i];
				if (comb != null)
				{
					SetInterferenceSettings(comb.Name, comb, false);
				} // if()
			
			} // for i

	    } // PopulateCategoryCollection_InterferenceSettings
	    
        public string DefaultInterferenceSettingsName
        {
            get
            {
                return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyInterferenceSettingsCategory);
            } // get()

            set
            {
                DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyInterferenceSettingsCategory, value);
            } // set()

        } // property DefaultInterferenceSettingsName

        public Collection CategoryCollection_InterferenceSettings
        {
            get
            {
                return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyInterferenceSettingsCategory);

            } // CategoryCollection_InterferenceSettings

        } // property CategoryCollection_InterferenceSettings

        /// <summary>
        /// Default interference settings lookup with the stored band; null if the entry has another
        /// type.
        /// </summary>
        public IInterferenceSettings GetDefaultInterferenceSettings(bool a_Duplicate)
        {
        	return DefaultObjectsManager.Instance.GetDefaultObject(c_keyInterferenceSettingsCategory, a_Duplicate, m_Band) as IInterferenceSettings;
	    } // GetDefaultInterferenceSettings
	    
        public IInterferenceSettings GetInterferenceSettings(string a_Name, bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetObject(c_keyInterferenceSettingsCategory, a_Name, a_Duplicate) as IInterferenceSettings;
        } // GetInterferenceSettings

        public void SetInterferenceSettings(string a_Name, IInterferenceSettings a_Object, bool a_IsUserObject)
        {
        	DefaultObjectsManager.Instance.SetObject(c_keyInterferenceSettingsCategory, a_Name, a_Object, a_IsUserObject);
	    } // SetInterferenceSettings

        /// <summary>
        /// Files one ProposedRadioProperties under the key "Proposed"; the object's own Name is not
        /// set here, so the key and the Name can differ.
        /// </summary>
        public void PopulateCategoryCollection_ProposedRadioProperties()
        {
            ProposedRadioProperties prp = new ProposedRadioProperties();
            this.SetProposedRadioProperties("Proposed", prp, false);
        } // PopulateCategoryCollection_ProposedRadioProperties()

        public string DefaultName_ProposedRadioProperties
        {
            get
            {
                return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyProposedRadioPropertiesCategory);
            } // get()

            set
            {
                DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyProposedRadioPropertiesCategory, value);
            } // set()
            
        } // property DefaultName_ProposedRadioProperties
        
        public Collection CategoryCollection_ProposedRadioProperties
        {
            get
            {
                return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyProposedRadioPropertiesCategory);

            } // CategoryCollection_ProposedRadioProperties

        } // property CategoryCollection_ProposedRadioProperties

        /// <summary>
        /// Default proposed-radio lookup with the stored band; the result is null if the stored
        /// object is not ProposedRadioProperties.
        /// </summary>
        public ProposedRadioProperties GetDefaultProposedRadioProperties(bool a_Duplicate)
        {
		    return DefaultObjectsManager.Instance.GetDefaultObject(c_keyProposedRadioPropertiesCategory, a_Duplicate, m_Band) as ProposedRadioProperties;
		} // GetDefaultProposedRadioProperties
		
        public ProposedRadioProperties GetProposedRadioProperties(string a_Name, bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetObject(c_keyProposedRadioPropertiesCategory, a_Name, a_Duplicate) as ProposedRadioProperties;
        } // GetProposedRadioProperties

        public void SetProposedRadioProperties(string a_Name, ProposedRadioProperties a_Object, bool a_IsUserObject)
        {
		    DefaultObjectsManager.Instance.SetObject(c_keyProposedRadioPropertiesCategory, a_Name, a_Object, a_IsUserObject);
	    } // SetProposedRadioProperties

	    /// <summary>
	    /// Registers one RadioQueryDefinition under the Name its constructor assigns; Initialize
	    /// does not call this method.
	    /// </summary>
	    public void PopulateCategoryCollection_RadioQueryDefinition()
        {
            RadioQueryDefinition rqd = new RadioQueryDefinition();
            string name = rqd.Name;
            this.SetRadioQueryDefinition(name, rqd, false);
        } // PopulateCategoryCollection_RadioQueryDefinition()

        public string DefaultRadioQueryDefinitionName
        {
            get
            {
                return DefaultObjectsManager.Instance.GetDefaultObjectName(c_keyRadioQueryDefinitionCategory);
            } // get()

            set
            {
                DefaultObjectsManager.Instance.SetDefaultObjectName(c_keyRadioQueryDefinitionCategory, value);
            } // set()
            
        } // property DefaultRadioQueryDefinitionName
        
        public Collection CategoryCollection_RadioQueryDefinition
        {
            get
            {
                return DefaultObjectsManager.Instance.GetCategoryCollection(c_keyRadioQueryDefinitionCategory);

            } // CategoryCollection_RadioQueryDefinition

        } // property CategoryCollection_RadioQueryDefinition

        /// <summary>
        /// Default query-definition lookup with the stored band; null if no matching entry of this
        /// type is stored.
        /// </summary>
        public RadioQueryDefinition GetDefaultRadioQueryDefinition(bool a_Duplicate)
        {
		    return DefaultObjectsManager.Instance.GetDefaultObject(c_keyRadioQueryDefinitionCategory, a_Duplicate, m_Band) as RadioQueryDefinition;
		} // GetDefaultRadioQueryDefinition
		
        public RadioQueryDefinition GetRadioQueryDefinition(string a_Name, bool a_Duplicate)
        {
            return DefaultObjectsManager.Instance.GetObject(c_keyRadioQueryDefinitionCategory, a_Name, a_Duplicate) as RadioQueryDefinition;
        } // GetRadioQueryDefinition

        /// <summary>
        /// Stores under the radio-query category key; the name given becomes the lookup key for
        /// GetRadioQueryDefinition.
        /// </summary>
        public void SetRadioQueryDefinition(string a_Name, RadioQueryDefinition a_Object, bool a_IsUserObject)
        {
		    DefaultObjectsManager.Instance.SetObject(c_keyRadioQueryDefinitionCategory, a_Name, a_Object, a_IsUserObject);
	    } // SetRadioQueryDefinition

	} // class DefaultPropagationObjectsManager
}
