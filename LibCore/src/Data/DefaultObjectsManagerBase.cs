using System;
using System.Collections.Generic;

namespace LibCore.Data
{
    // LibCore.Data.DefaultObjectsManagerBase
    public class DefaultObjectsManagerBase
    {
        public DefaultObjectsManagerBase()
        {
        }

        public Collection GetCategoryCollection(string a_CategoryName)
        {
            Collection l_AppCollection = m_DefaultCategoriesOfCollections_App.GetObject(a_CategoryName) as Collection;
            Collection l_UsrCollection = null;
            if (m_DefaultCategoriesOfCollections_Usr != null)  // pri normalnom workflow by nemal byt null, len ak sa Manager ESTE nenacital z file
            {
                l_UsrCollection = m_DefaultCategoriesOfCollections_Usr.GetObject(a_CategoryName) as Collection;
            }

            if ((l_AppCollection== null || l_AppCollection.Count == 0) &&
                (l_UsrCollection == null || l_UsrCollection.Count == 0))
            {
                return null;
            }

            Collection l_Collection = new Collection();
            l_Collection.Append(l_AppCollection, false);
            l_Collection.Append(l_UsrCollection, false);

            return l_Collection;
        }

        public CollectionDataHolder GetUserCategoryCollection(string a_CategoryName, bool a_CreateIfMissing)
        {
            CollectionDataHolder l_DataHolder = m_DefaultCategoriesOfCollections_Usr.GetDataHolder(a_CategoryName);

            // ak treba vytvori novu Collection a donastavit do zoznamu
            if ((l_DataHolder == null || l_DataHolder.Object == null) && a_CreateIfMissing)
            {
                Collection l_Collection = new Collection();
                l_DataHolder = m_DefaultCategoriesOfCollections_Usr.SetObject(a_CategoryName, l_Collection);

                if (l_DataHolder == null)
                {
                    Log.Error("Cannot create Collection for Category " + a_CategoryName);
                    return null;
                }   
            }

            return l_DataHolder;
        }
        public void SetCategoryFileExtension(string a_CategoryName, string a_FileExtension)
        {
            CollectionDataHolder l_DataHolder = m_DefaultCategoriesOfCollections_App.GetDataHolder(a_CategoryName);

            if (l_DataHolder == null)
            {
                Log.Error("Cannot find Category " + a_CategoryName);
                return;
            }

            l_DataHolder.SetProperty(c_CategoryFileExtension, a_FileExtension);
        }
        public string GetCategoryFileExtension(string a_CategoryName)
        {
            CollectionDataHolder l_DataHolder = m_DefaultCategoriesOfCollections_App.GetDataHolder(a_CategoryName);

            if (l_DataHolder == null)
            {
                Log.Error("Cannot find Category " + a_CategoryName);
                return null;
            }

            return l_DataHolder.GetProperty_String(c_CategoryFileExtension);
        }


        public void SetDefaultObjectsBand(Band a_Band)
        {
            m_Band = a_Band;
        }
        public object GetDefaultObject(string a_CategoryName, bool a_Duplicate)
        {
            return GetDefaultObject(a_CategoryName, a_Duplicate, m_Band);
        }    
        public object GetDefaultObject(string a_CategoryName, bool a_Duplicate, Band a_Band)
        {
            string l_ObjectName = GetDefaultObjectName(a_CategoryName);
            
            object l_Object = null;
            if (string.IsNullOrEmpty(l_ObjectName))
            {
                // ak User nepockal definovat svoj preferovany Default Object
                // tak pre danu Category vrat prvy pouzitelny z Application Collection
                CollectionDataHolder l_DataHolder = m_DefaultCategoriesOfCollections_App.GetDataHolder(a_CategoryName);

                if (l_DataHolder == null || l_DataHolder.Object == null)
                {
                    return null;
                }

                Collection l_Collection = l_DataHolder.Object as Collection;

                if (l_Collection == null)
                {
                    return null;
                }

                object l_FirstObject = l_Collection.GetFirstObject();

                if (l_FirstObject != null)
                {
                    l_ObjectName = LibCore.Helpers.ObjectHelper.GetObjectName(l_FirstObject);
                }
            }

            l_Object = GetObject(a_CategoryName, l_ObjectName, a_Duplicate, a_Band, true);

            return l_Object;
        }
        public string GetDefaultObjectName(string a_CategoryName)
        {
            if (string.IsNullOrEmpty(a_CategoryName))
            {
                return string.Empty;
            }
            CollectionDataHolder l_DataHolder;
      
            // preferuj CollectionDataHolder z User Category Collection
            if(m_DefaultCategoriesOfCollections_Usr==null)      // nemalo by nastat; len ale ak GetObject sa vola este pred Load objektu
            {
                return string.Empty;
            }

            l_DataHolder = m_DefaultCategoriesOfCollections_Usr.GetDataHolder(a_CategoryName);

            string l_DefaultObjectName= null;

            if (l_DataHolder != null && l_DataHolder.Object != null)
            {
                l_DefaultObjectName = l_DataHolder.GetProperty_String(c_keyDefaultObjectName);
            }

            if (l_DefaultObjectName == null)
            {
                // ak nie je definovany v User Category Collection, tak definuj ho od zaciatku
                l_DataHolder = m_DefaultCategoriesOfCollections_App.GetDataHolder(a_CategoryName);

                if(l_DataHolder!=null && l_DataHolder.Object!=null)
                {
                    l_DefaultObjectName = l_DataHolder.GetProperty_String(c_keyDefaultObjectName);

                    // ak nie je definovany Default Objekt v App Category Collection, pouzi prvy z Collection
                    if (l_DefaultObjectName == null)
                    {
                        Collection l_Collection = l_DataHolder.Object as Collection;

                        l_DataHolder = l_Collection.GetFirstDataHolder();

                        if (l_DataHolder != null)
                        {
                            l_DefaultObjectName = l_DataHolder.Name;
                        }
                    }
                }
            }

            return l_DefaultObjectName;  
        }
        public bool SetDefaultObjectName(string a_CategoryName, string a_DefaultObjectName)
        {
            // Cannot Set Object without proper names
            if (string.IsNullOrEmpty(a_CategoryName))
            {
                Log.Error("Cannot Set Default Object Name because the Category Name is invalid");
                return false;
            }

            if (string.IsNullOrEmpty(a_DefaultObjectName))
            {
                Log.Error("Cannot Set Default Object Name because the new selected Name is invalid");
                return false;
            }

            // Cannot set a Default if the Object is not there ...
            if (!IsObjectExist(a_CategoryName, a_DefaultObjectName))
            {
                Log.Error("Cannot Set default object. The category " + a_CategoryName + " does not contain object with name " + a_DefaultObjectName);
                return false;
            }

            // Get the User Category Collection - cannot change Default Property on App Default Collection
            CollectionDataHolder l_DataHolderCategory = GetUserCategoryCollection(a_CategoryName, true);
            
            if (l_DataHolderCategory.Object == null)
            {
                Log.Error("Cannot retreive Collection object for Category " + a_CategoryName);
                return false;
            }

            l_DataHolderCategory.SetProperty(c_keyDefaultObjectName, a_DefaultObjectName);

            return true;
        }
        public object GetObject(string a_CategoryName, string a_ObjectName, bool a_Duplicate)
        {
            return GetObject(a_CategoryName, a_ObjectName, a_Duplicate, m_Band, false);
        }
        // Details:
        // ak je uvedena Duplicate tak sa do metody MUSI UVIES Band v ktorom bol pozadovany Object Displayed.
        // Tato funkcia nemoze byt pouzita aj ku krezlaniu ak je da sa pouzit funkcia GetDefaultObject(...)
        // ktora najde Default Object a s odpovedajucim Band ho este aj vytvori. 
        public object GetObject(string a_CategoryName, string a_ObjectName, bool a_Duplicate, Band a_Band, bool a_BandRequired)
        {
            object l_Object = null;

            if (a_ObjectName == null)
            {
                Log.Error("DefaultObjecstMangerBase - No Object Name provided for category " + a_CategoryName);
                return null;
            }

            // najprv hladaj v App Data
            Collection l_CategoryCollection = m_DefaultCategoriesOfCollections_App.GetObject(a_CategoryName) as Collection;

            if (l_CategoryCollection != null && l_CategoryCollection.Count > 0)
            {
                l_Object = l_CategoryCollection.GetObject(a_ObjectName);
            }

            // ak nieje v App Data hladaj este v USR Data
            if (l_Object == null)   // nenasiel sa Object v App Data tak hladaj v UsrData
            {
                l_CategoryCollection = m_DefaultCategoriesOfCollections_Usr.GetObject(a_CategoryName) as Collection;
                if (l_CategoryCollection != null && l_CategoryCollection.Count > 0)
                {
                    l_Object = l_CategoryCollection.GetObject(a_ObjectName);
                }
            }

            if (l_Object == null)
            {
                Log.Error("Cannot retreive object "+ a_ObjectName + " from category " + a_CategoryName);
                return null;
            }

            if (a_Duplicate)
            {
                if (l_Object is ICloneable)
                {
                    l_Object = ((ICloneable)l_Object).Clone();
                }
                else
                {
                    if (a_BandRequired)
                    {
                        object[] l_Parameters = new object[1]{a_Band};
                        l_Object = LibCore.Helpers.ObjectHelper.DeepCopyClone(l_Object,l_Parameters);
                    }
                    else
                    {
                        l_Object = LibCore.Helpers.ObjectHelper.DeepCopyClone(l_Object);
                    }
                }
            }

            return TransformDependentDefaultObjects(a_CategoryName, l_Object, a_Band);
        }

        // predpoklacia ze "Default Objects" dodal v Default objektoch Band Property
        // tato metoda SAMA o sebe NEDUPLIKUJE hodnoty DolessBound a UPP su to vyberane objekty z Pola
        // takze sa nemozu modifikovat Defaulty.
        public object TransformDependentDefaultObjects(string a_CollectionName, object a_Object)
        {
            return TransformDependentDefaultObjects(a_CollectionName, a_Object, m_Band);            
        }

        // predpoklacia ze "Default Objects" dodal v Default objektoch Band Property
        // tato metoda SAMA o sebe NEDUPLIKUJE hodnoty DolessBound a UPP su to vyberane objekty z Pola
        // takze sa nemozu modifikovat Defaulty.
        public object TransformDependentDefaultObjects(string a_CollectionName, object a_Object, Band a_Band)
        {
            string l_ObjectName = LibCore.Helpers.ObjectHelper.GetObjectName(a_Object);

            // ak sa modifikuje UsrObject nic nemen ale modifikuj len jeho hodnoty
            if (!DefaultObjectsManager.Instance.IsUserObject(a_CollectionName, l_ObjectName) && a_Band.BandName != "None")
            {
                // Niektore Default Category Collections obsahuju DefaultObjekty (Form Type Indentifiery) ktore maju meno natvrdo podle nejakej Bingy
                // Tie isu vymenit podle hodnoty ktoru ste vybrali. !!! TI IDENTIFIER MUSIA BYT NALAS4TOVANE V Band OBJEKTE !!
                if (l_ObjectName == "Contour Area Extent")
                {                    
                    LibCore.Helpers.ObjectHelper.SetPropertyValue(a_Object, "ContourLevel", a_Band.DefDB);
                }
                else if (l_ObjectName == "Chart Based")
                {
                    LibCore.Helpers.ObjectHelper.SetPropertyValue(a_Object, "TimeVariability", a_Band.DefTV);
                }
            }

            return a_Object;
        }


        // nesnazi sa vytvarat Category v pripade ze neexsituje
        public CollectionDataHolder SetObject(string a_CategoryName, string a_ObjectName, object a_Object, bool a_IsUserObject)
        {
            // vloz do "dobrej" Dictionary                        
            Collection l_CategoryCollection=m_DefaultCategoriesOfCollections_App;
            
            // ak je to User Object tak zmen insert Collection
            if (a_IsUserObject)
            {
                l_CategoryCollection=m_DefaultCategoriesOfCollections_Usr;
            }


            if (string.IsNullOrEmpty(a_CategoryName))
            {
                Log.Error("Invalid Category name in SetObject(...)");
                return null;
            }

            if (string.IsNullOrEmpty(a_ObjectName))
            {
                Log.Error("Invalid Object name in SetObject(...)");
                return null;
            }

            Collection l_DictionaryCategory = l_CategoryCollection.GetObject(a_CategoryName) as Collection;
            
            CollectionDataHolder l_DataHolder;

            // ak Category neexsituje vytvor ju
            if (l_DictionaryCategory == null)
            {
                l_DictionaryCategory = new Collection();
                l_DataHolder = l_CategoryCollection.SetObject(a_CategoryName, l_DictionaryCategory);

                if (l_DataHolder == null)
                {
                    Log.Error("Cannot create Collection for Category " + a_CategoryName);
                    return null;
                }
            }

            CollectionDataHolder l_DataHolderObject = l_DictionaryCategory.SetObject(a_ObjectName, a_Object, a_ObjectName);

            if (l_DataHolderObject != null)
            {
                l_DataHolderObject.SetProperty(c_keyIsUserObject, a_IsUserObject);
            }

            return l_DataHolderObject;
        }
        public bool IsCategoryExist(string a_CategoryName)
        {
            if (string.IsNullOrEmpty(a_CategoryName))
            {
                Log.Error("Invalid Category name in IsCategoryExist(...)");
                return false;
            }

            if (m_DefaultCategoriesOfCollections_App.ContainsKey(a_CategoryName))
            {
                return true;
            }

            if (m_DefaultCategoriesOfCollections_Usr.ContainsKey(a_CategoryName))
            {
                return true;
            }

            return false;
        }
        public bool IsObjectExist(string a_CategoryName, string a_ObjectName)
        {
            if (string.IsNullOrEmpty(a_CategoryName))
            {
                Log.Error("Invalid Category name in IsObjectExist(...)");
                return false;
            }

            if (string.IsNullOrEmpty(a_ObjectName))
            {
                Log.Error("Invalid Object name in IsObjectExist(...)");
                return false;
            }

            Collection l_Category = null;
            
            l_Category = m_DefaultCategoriesOfCollections_App.GetObject(a_CategoryName) as Collection;

            if (l_Category != null && l_Category.Count > 0)
            {
                if (l_Category.ContainsKey(a_ObjectName))
                {
                    return true;
                }
            }

            l_Category = m_DefaultCategoriesOfCollections_Usr.GetObject(a_CategoryName) as Collection;

            if (l_Category != null && l_Category.Count > 0)
            {
                if (l_Category.ContainsKey(a_ObjectName))
                {
                    return true;
                }
            }

            return false;
        }
        public bool IsUserObjectExist(string a_CategoryName, string a_ObjectName)
        {
            if (string.IsNullOrEmpty(a_CategoryName))
            {
                Log.Error("Invalid Category name in IsObjectExist(...)");
                return false;
            }

            if (string.IsNullOrEmpty(a_ObjectName))
            {
                Log.Error("Invalid Object name in IsObjectExist(...)");
                return false;
            }

            Collection l_Category = null;

            l_Category = m_DefaultCategoriesOfCollections_Usr.GetObject(a_CategoryName) as Collection;

            if (l_Category != null && l_Category.Count > 0)
            {
                if (l_Category.ContainsKey(a_ObjectName))
                {
                    return true;
                }
            }

            return false;
        }
        public bool IsUserObject(string a_CategoryName, string a_ObjectName)
        {
            if (string.IsNullOrEmpty(a_CategoryName))
            {
                Log.Error("Invalid Category name in IsObjectExist(...)");
                return false;
            }

            if (string.IsNullOrEmpty(a_ObjectName))
            {
                Log.Error("Invalid Object name in IsObjectExist(...)");
                return false;
            }

            Collection l_Category = null;

            if (m_DefaultCategoriesOfCollections_Usr == null)       // nemalo by nastat; len ale ak IsUserObject sa vola este pred Load objektu
            {
                return false;
            }

            l_Category = m_DefaultCategoriesOfCollections_Usr.GetObject(a_CategoryName) as Collection;

            if (l_Category != null && l_Category.Count > 0)
            {
                if (l_Category.ContainsKey(a_ObjectName))
                {
                    return true;
                }
            }

            return false;
        }
        public bool IsDefaultObject(string a_CategoryName, string a_ObjectName)
        {
            string l_DefaultObjectName = GetDefaultObjectName(a_CategoryName);

            if (l_DefaultObjectName == a_ObjectName)
            {
                return true;
            }

            return false;
        }

        public bool RemoveUserObject(string a_CategoryName, string a_ObjectName)
        {
            if (string.IsNullOrEmpty(a_CategoryName))
            {
                Log.Error("Invalid Category name in RemoveUserObject(...)");
                return false;
            }

            if (string.IsNullOrEmpty(a_ObjectName))
            {
                Log.Error("Invalid Object name in RemoveUserObject(...)");
                return false;
            }

            Collection l_Category = m_DefaultCategoriesOfCollections_Usr.GetObject(a_CategoryName) as Collection;
            if (l_Category == null)
            {
                Log.Error("Cannot find category " + a_CategoryName);
                return false;
            }

            if (!l_Category.ContainsKey(a_ObjectName))
            {
                Log.Error("Category " + a_CategoryName + " does not containg object " + a_ObjectName);
                return false;
            }

            return l_Category.Remove(a_ObjectName);            
        }

        public bool Rename(string a_CategoryName, string a_ObjectOldName, string a_ObjectNewName, bool a_IsUserObject)
        {
            // vloz do "dobrej" Dictionary                        
            Collection l_CategoryCollection = m_DefaultCategoriesOfCollections_App;

            // ak je to User Object tak zmen insert Collection
            if (a_IsUserObject)
            {
                l_CategoryCollection = m_DefaultCategoriesOfCollections_Usr;
            }


            if (string.IsNullOrEmpty(a_CategoryName))
            {
                Log.Error("Invalid Category name in Rename(...)");
                return false;
            }

            if (string.IsNullOrEmpty(a_ObjectOldName))
            {
                Log.Error("Invalid Existing Object name in Rename(...)");
                return false;
            }

            if (string.IsNullOrEmpty(a_ObjectNewName))
            {
                Log.Error("Invalid new Object name in Rename(...)");
                return false;
            }

            Collection l_CategoryCollectionHolder = l_CategoryCollection.GetObject(a_CategoryName) as Collection;

            // ak Category neexsituje danvam to o tom
            if (l_CategoryCollectionHolder == null)
            {
                Log.Error("Cannot find catergory " + a_CategoryName + ". Cannot Rename(...) object.");
                return false;
            }

            return l_CategoryCollectionHolder.Rename(a_ObjectOldName, a_ObjectNewName, true, true);
        }
        public void Save(string a_FullFileName)
        {                        
            if (string.IsNullOrEmpty(a_FullFileName))
            {
                Log.Error("Missing FileName. Cannot Save Default Objects.");
                return;
            }

            try
            {
                System.IO.FileStream l_fs = new System.IO.FileStream(a_FullFileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
                
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter l_Formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                l_Formatter.Serialize(l_fs, m_DefaultCategoriesOfCollections_Usr);
                l_fs.Flush();
                l_fs.Close();
            }
            catch (Exception e)
            {
                LibCore.Log.Error("Exception thrown while Saving Default Objects " + a_FullFileName, e);
            }
            
        }

        public void Load(string a_FullFileName)
        {
            object l_Object = null;

            if (string.IsNullOrEmpty(a_FullFileName)){
                return;
            }

            try
            {
                if (LibCore.Helpers.FileHelper.IsExisting(a_FullFileName))
                {
                    System.IO.FileStream l_fs = new System.IO.FileStream(a_FullFileName, System.IO.FileMode.Open);
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter l_Formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    l_Formatter.Binder = new LibCore.Helpers.SerializationTypesBinder();
                    l_Object = l_Formatter.Deserialize(l_fs);
                    l_fs.Close();

                    if (l_Object is Collection)
                    {
                        m_DefaultCategoriesOfCollections_Usr = l_Object as Collection;
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                LibCore.Log.Error("Exception thrown while Loading Default Objects " + a_FullFileName, e);
            }

            Log.Error("Cannot find Default Objects file " + a_FullFileName);
            if (m_DefaultCategoriesOfCollections_Usr == null)
            {
                m_DefaultCategoriesOfCollections_Usr = new Collection();
           }
        }


        public bool Contains(string a_CategoryName, string a_ObjectName, bool a_SearchUserCollectionOnly)
        {
            Collection l_BandBasedCollection = null;

            l_BandBasedCollection = m_DefaultCategoriesOfCollections_Usr.GetObject(a_CategoryName) as Collection;

            if (l_BandBasedCollection != null && l_BandBasedCollection.Count > 0)
            {
                if (l_BandBasedCollection.ContainsKey(a_ObjectName))
                {
                    return true;
                }
            }

            if (a_SearchUserCollectionOnly)
            {
                return false;
            }

            l_BandBasedCollection = m_DefaultCategoriesOfCollections_App.GetObject(a_CategoryName) as Collection;

            if (l_BandBasedCollection != null && l_BandBasedCollection.Count > 0)
            {
                if (l_BandBasedCollection.ContainsKey(a_ObjectName))
                {
                    return true;
                }
            }

            return false;
        }

        #region Property for generic Arquement Serialization and DeSerialization
        // Category Properties
        /// <summary>
	    /// NAME     : DefaultObjectName
	    /// PURPOSE  : "Default Object Name" property "v kategoriach", urcuje ktory Default Object bude pouzity ak sa pouzije ako parameter GetObject("MyCategory")
        ///            Object MUSI existovat ina MEsSSage
	    /// DEFAULT  : None
        /// EXAMPLE  : None
	    /// </summary>
        public const string c_keyDefaultObjectName     = "DefaultObjectName";

        /// <summary>
        /// NAME     : IsUserObject
        /// PURPOSE  : Má na kazdom Objekte, ktory je urceny na serializaciu coz su hodnoty hlavnej "Master Category collection"
        ///            a definuje ci objekt je definovany ako defaultni (read-only) alebo Userdefined = modifikovatelny
        /// DEFAULT: false (literally default je true potom ale podla tejto definicie treba k hodnote na kazdom Defaultnom ojbekte donastaivt "false" a viac sa nehvaidles)
        /// EXAMPLE: None
        /// </summary>
        public const string c_keyIsUserObject          = "IsUserObject";

        /// <summary>
        /// NAME     : CategoryFileExtension
        /// PURPOSE  : Na Category Collection (USR aj APP) definuje defaultnu File Extension ktory sa vola from samotnej aplikacie
        ///            alebo z nejakeho shake-a a v tom pripade dialog otvori danu extension a treba pozriet na property tuto, ci sa neda z hodnoty
        ///            identifikpvat Category. 
        /// DEFAULT: None
        /// EXAMPLE: None
        /// </summary>
        public const string c_CategoryFileExtension = "CategoryFileExtension";

        #endregion

        public Band                         m_Band = null;
        protected Collection                m_DefaultCategoriesOfCollections_App     = new Collection();     // Collection typu Category of  Collection obsahuje DefaultObjekty App    
        protected Collection                m_DefaultCategoriesOfCollections_Usr     = new Collection();     // Collection typu Category of  Collection obsahuje DefaultObjekty Usr           
    }     
}
