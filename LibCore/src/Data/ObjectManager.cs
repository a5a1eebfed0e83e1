using System;
using System.Collections;
using System.Threading;
using System.Text.RegularExpressions;

using LibCore.Interfaces;
using LibCore.Exceptions;
using LibCore.Data;

namespace LibCore.Data
{

    //--------------------------------------------------------------------------------
    /// <summary>
    /// A Globle list of all application specefic objects.
    /// <para>Provides standered methods of adding, accessing, and removing objects.
    /// Can also be used by multiple objects (perhaps in a seperate thread) to communicate.</para>
    /// <para>Also contains a list of all active IUniquelyNamed Objects, and through the 
    /// events provided, provides a mechanism for implicit object discovery and linking.</para>
    /// <para>Singlton Pattern, Thread Safe Initialization</para>
    /// <para>Should be Thread Safe.</para>
    /// </summary>
    //--------------------------------------------------------------------------------
    /// 
    public sealed class ObjectManager : IDictionary
    {
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Private Ctor
        /// </summary> 
        //---------------------------------------------------------------------------------
        private ObjectManager()
        {
        }
       
        #region Singleton Implementation
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Singleton Instance, perhaps a resource hog??
        /// </summary> 
        //---------------------------------------------------------------------------------
        public static ObjectManager Instance
        {
            get
            {
            // Support multithreaded applications through
            // 'Double checked locking' pattern which
            // (once the instance exists) avoids locking each
            // time the method is invoked
            if (m_SingletonInstance == null)
            {
                // The null check is repeated inside the lock because another thread may have
                // created the instance while this one waited.
                lock (m_SyncRoot)
                {
                    if (m_SingletonInstance == null)
                    {
                        m_SingletonInstance = new ObjectManager();
                    }
                }
            }
            return m_SingletonInstance;
            }
        }
        #endregion

        /// <summary>
        /// The same lock object is returned by SyncRoot, so outside code that locks SyncRoot also
        /// blocks singleton creation.
        /// </summary>
        private static volatile object m_SyncRoot = new object();
        private static volatile ObjectManager m_SingletonInstance = null;

        /// <summary>
        /// Keys and values are the same object; registration is by reference identity only.
        /// </summary>
        private Hashtable m_RegisteredObjects = new Hashtable();
        /// <summary>
        /// Maps each class and interface type to the list of registered objects of that type.
        /// </summary>
        private Hashtable m_ImplementedTypes = new Hashtable();
        /// <summary>
        /// Maps a unique name to its object; kept current through each object's NameChanged event.
        /// </summary>
        private Hashtable m_UniquelyNamedObjects = new Hashtable();

        #region Public Events
        //---------------------------------------------------------------------------------
        /// <summary>
		/// Event is raised when an object is added to the manager.
		/// </summary>
        //---------------------------------------------------------------------------------
		public event ObjectManagerEventHandler ObjectAdded;
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
		private void OnObjectAdded(CollectionEventArgs a_EventArgs)
		{
			// Handlers run on the thread that added the object.
			if(ObjectAdded!=null)
				ObjectAdded(this,a_EventArgs);
		}

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Event is raised when an object is removed from the manager.
        /// </summary>
        //---------------------------------------------------------------------------------
		public event ObjectManagerEventHandler ObjectRemoved;
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
		private void OnObjectRemoved(CollectionEventArgs a_EventArgs)
		{
			if(ObjectRemoved!=null)
				ObjectRemoved(this,a_EventArgs);
		}

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Event is raised when the object manager is cleared.
        /// </summary>
        //---------------------------------------------------------------------------------
		public event ObjectManagerEventHandler ObjectsCleared;
        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
		private void OnObjectsCleared(CollectionEventArgs a_EventArgs)
		{
			if(ObjectsCleared!=null)
				ObjectsCleared(this,a_EventArgs);
		}
        #endregion
        #region Public Methods

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Adds the given object's implemented inheritance types to the implemented
        /// interface types.
        /// </summary>
        /// <param name="a_Object">An object to find the inheritance types of.</param>
        //---------------------------------------------------------------------------------
		private void AddObjectInheritanceTypes(object a_Object)
        {
            ArrayList l_InheritanceTypesList = new ArrayList();
			//can't forget the inheritance types
			l_InheritanceTypesList.Add(a_Object.GetType()); 
			// The walk stops before object, so typeof(object) never gets a list and
			// GetObjectsWhichImplmentType(typeof(object)) returns an empty list.
			for(Type l_InhertiedType = a_Object.GetType().BaseType; l_InhertiedType != typeof(object); l_InhertiedType = l_InhertiedType.BaseType)
				l_InheritanceTypesList.Add(l_InhertiedType); 

			foreach(Type l_Implemented in l_InheritanceTypesList)
			{
				lock(m_ImplementedTypes.SyncRoot)
				{
				ArrayList l_ObjectList = (ArrayList) m_ImplementedTypes[l_Implemented];
				if(l_ObjectList == null) //no others objects implement this interface
				{
					// Hashtable.Synchronized returns a new wrapper on each call, and each wrapper
					// makes only its own calls synchronized; the lookup above is not covered by
					// it.
					Hashtable l_ImplementedTypes = Hashtable.Synchronized(m_ImplementedTypes); 
					l_ObjectList = new ArrayList();
					l_ImplementedTypes[l_Implemented] = l_ObjectList;
				}
				
				//add the object to the list of object which implement this type.
				ArrayList l_Objects = ArrayList.Synchronized(l_ObjectList);
				// Objects are added to these lists here and taken out by Remove or Clear.
				l_Objects.Add(a_Object);
				}
			}
		}

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Adds the given object's implemented interface types to the implemented
        /// implemented interface types.
        /// </summary>
        /// <param name="a_Object">An object to find the implemented interfaces of.</param>
        //---------------------------------------------------------------------------------
        private void AddObjectInterfaceTypes(object a_Object)
		{
			//the object's implemented interfaces
			Type[] l_ImplementedIntefaceTypes = a_Object.GetType().GetInterfaces();

			//lock the Implemented Types, so that another thread does not
			//try to reference it while we are busy doing stuff
			lock(m_ImplementedTypes.SyncRoot)
			//for each implemented interface of the object
			foreach(Type l_ImplementedInterface in l_ImplementedIntefaceTypes)
			{
				//get the list of objects whcih implement the interface from the registered object
				ArrayList l_ObjectList = (ArrayList) m_ImplementedTypes[l_ImplementedInterface];
				
				//if no objects have been registered for this interface
				//create a list and add it. (the list will have one object)
				if(l_ObjectList == null) //no others objects implement this interface
				{
					// An interface implemented by a class and by its base class appears only once
					// in GetInterfaces, so each object is listed once per interface.
					l_ObjectList = new ArrayList();
					//get the synced reference to the type map
					Hashtable l_ImplementedTypesSynced = Hashtable.Synchronized(m_ImplementedTypes); 
					l_ImplementedTypesSynced[l_ImplementedInterface] = l_ObjectList;
				}
				
				//add the object to the list of object which implement this type.
				ArrayList l_ObjectListSynced = ArrayList.Synchronized(l_ObjectList);
				l_ObjectListSynced.Add(a_Object);
			}
		}

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Given an interface definition type, answer all of the registered objects which 
        /// implement the interface
        /// </summary>
        /// 
        /// <param name="a_InterfaceType">The interface type.</param>
        /// <returns>An ArrayList of objects which implement a specfied interface.</returns>
        //---------------------------------------------------------------------------------
		public ArrayList GetObjectsWhichImplmentType(Type a_InterfaceType)
		{
			// Returns the live internal list, not a copy, so changes made by the caller affect the
			// manager.
			ArrayList l_ObjectsWhichImplementInterface = (ArrayList) m_ImplementedTypes[a_InterfaceType];
			if(l_ObjectsWhichImplementInterface != null)
				return l_ObjectsWhichImplementInterface;
			else
				return new ArrayList();
		}

        #endregion
        #region Unqiue Naming Methods

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Allow access to the Unqiely Named Objects 
        /// </summary>
        //---------------------------------------------------------------------------------
		public IUniquelyNamed this[string a_UniqueName]
		{
			get
			{
				// Returns null for an unknown name, because the Hashtable indexer returns null for
				// a missing key.
				return (IUniquelyNamed) m_UniquelyNamedObjects[a_UniqueName];
			}
			set
			{
				// The value's UniqueName must equal the index exactly; the comparison is
				// ordinal-sensitive to case. A null value throws NullReferenceException here.
				if(string.Compare(value.UniqueName, a_UniqueName) != 0)
				{
					ArgumentException l_ArgumentException = new ArgumentException("The specified string is not the same as the object's Unique Name.");
					Log.Error("Specified object name does not match what the object returns as its name.",l_ArgumentException);
					throw (l_ArgumentException);
				}
				Add(value);
			}
		}

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Generates a Unique from the given type, but will added an automatic
        /// count to allow for sunbsequent generations named with the same type name.
        /// </summary> 
        //---------------------------------------------------------------------------------
		public string GenerateUniqueName(Type a_ObjectType)
		{
			if(a_ObjectType == null)
			{			
				ArgumentNullException l_ArgumentNullException = new ArgumentNullException("a_ObjectType", "Specified Object Type is null.");
				Log.Error("Object Type is null.",l_ArgumentNullException);
				throw (l_ArgumentNullException);
			}		
			// Only the type's short Name is used, without its namespace.
			return GenerateUniqueName(a_ObjectType.Name);
		}
		
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Generates a Unique from the requested name, but will added an automatic
        /// count to allow for sunbsequent generations named with the same type name.
        /// <para>If the  largest counter used in the specified name.</para>
        /// </summary>
        /// <param name="a_RequestedName">The base name for the generated unique name.</param>
        /// <returns>A Unique name based off of the given string.</returns>
        /// <seealso cref="GenerateUniqueName(Type)"/>
        //---------------------------------------------------------------------------------
		public string GenerateUniqueName(string a_RequestedName)
		{
			if(a_RequestedName == null)
			{			
				ArgumentNullException l_ArgumentNullException = new ArgumentNullException("a_RequestedName", "Specified requested name is null.");
				Log.Error("Requested Name is null.",l_ArgumentNullException);
				throw (l_ArgumentNullException);				
			}
			if(a_RequestedName.Length == 0)
			{
				ArgumentException l_ArgumentException = new ArgumentException("Specified requested name is empty.", "a_RequestedName");
				Log.Error("Requested name is empty.",l_ArgumentException);
				throw (l_ArgumentException);	
			}

			//if the requested name is not unique... do work.
			if(m_UniquelyNamedObjects.ContainsKey(a_RequestedName))
			{
				//if the requested name contains an _# remove it
				string l_Regular_Expression = @"(_(\d+))$";
				
				// Example: with "Layer" and "Layer_2" registered, a request for "Layer_2" strips
				// the suffix to "Layer" and tries "Layer_1", then "Layer_2", "Layer_3" and so on
				// until one is free.
				if(Regex.IsMatch(a_RequestedName,l_Regular_Expression)) //if the requested name contains an _# remove it
				{
					// Regex.Split also returns the captured groups, so element 0 is the text
					// before the suffix.
					string[] l_SplitRequestedName  = Regex.Split(a_RequestedName,l_Regular_Expression);
					a_RequestedName = l_SplitRequestedName[0];
				}

				//an unqiue name will have a an _# addeded automatically
				int l_UniqueRequestNameCount = 1;
				// Counting restarts at 1 on each call, so freed numbers are reused.
				string l_UniqueName = a_RequestedName + "_" + l_UniqueRequestNameCount;

				//while the generated unique name is not... well unqiue
				//incrimment the unique name counter and again
				while(m_UniquelyNamedObjects.ContainsKey(l_UniqueName))
				{
					l_UniqueRequestNameCount++;
					l_UniqueName = a_RequestedName + "_" + l_UniqueRequestNameCount;
				}
				return l_UniqueName;
			}
			else
				return a_RequestedName;
		}

        //---------------------------------------------------------------------------------
        /// <summary>
        ///	Registers an instance of a Uniquely Named object with the Object Manager.
        /// </summary>
        /// <param name="a_UniquelyNamedObject">An IUniquelyNamed object to register.</param>
        /// <exception type="DuplicateUniqueNameException">If the object is already registered
        /// Thrown when the given object is already registered.</exception>
        //--------------------------------------------------------------------------------- 
		private void AddUniquelyNamedObject(IUniquelyNamed a_UniquelyNamedObject)
		{
			if(a_UniquelyNamedObject == null)
				return;

			// A duplicate name throws before anything is stored, so Add leaves no partial
			// registration.
			if(m_UniquelyNamedObjects.Contains((string)a_UniquelyNamedObject.UniqueName))
			{
				DuplicateUniqueNameException l_DuplicateUniqueNameException 
					= new DuplicateUniqueNameException("An object already exists with the Unique Name '" + a_UniquelyNamedObject.UniqueName + "'.");
				Log.Error("An object with the same name as the specified IUniquelyNamed Object has already been previously registered."
					,l_DuplicateUniqueNameException);
				throw(l_DuplicateUniqueNameException);
			}

			Hashtable l_UniquelyNamedObjectsSynced = Hashtable.Synchronized(m_UniquelyNamedObjects);
			// A null UniqueName makes the Hashtable throw ArgumentNullException.
			l_UniquelyNamedObjectsSynced[a_UniquelyNamedObject.UniqueName] = a_UniquelyNamedObject;

			//attach to the name changed event
			a_UniquelyNamedObject.NameChanged += new NameChangedEventHandler(NamedObject_NameChanged);
		}

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Removes an instance of a Uniquely Named object with the Object Manager.
        /// </summary>
        /// <param name="a_UniquelyNamedObject">An IUniquelyNamed object to register.</param>
        /// <exception cref="ArgumentException">If the object is already registered
        /// Thrown when the given object is already registered.</exception>
        //---------------------------------------------------------------------------------
		private void RemoveUniquelyNamedObject(IUniquelyNamed a_UniquelyNamedObject)
		{
			if(a_UniquelyNamedObject == null)
				return;

			if(!m_UniquelyNamedObjects.Contains(a_UniquelyNamedObject.UniqueName))
			{
				ArgumentException l_ArgumentException = new ArgumentException("The specified IUniquelyNamed Object does not exist.", "a_UniquelyNamedObject");
				Log.Error("The specified IUniquelyNamed Object has not been previously registered."	,l_ArgumentException);
				throw(l_ArgumentException);
			}

			//remove yourself from the name changed event
			a_UniquelyNamedObject.NameChanged -= new NameChangedEventHandler(NamedObject_NameChanged);

			Hashtable l_UniquelyNamedObjectsSynced = Hashtable.Synchronized(m_UniquelyNamedObjects);
			l_UniquelyNamedObjectsSynced.Remove(a_UniquelyNamedObject.UniqueName);
		}

        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
		private void NamedObject_NameChanged(object a_Sender, NameChangedEventArgs a_EventArgs)
		{
			// returns if the options are invalid.
			if(a_Sender == null)
			{
				ArgumentNullException l_ArgumentNullException = new ArgumentNullException("a_Sender","Named Changed Event raised by a null object.");
				Log.Error("Event object Sender is null.", l_ArgumentNullException);
				throw(l_ArgumentNullException);
			}
			if(a_EventArgs == null)
			{
				ArgumentNullException l_ArgumentNullException = new ArgumentNullException("a_EventArgs","Name Changed Event Args is null.");
				Log.Error("Specified NameChangedEventArgs is null.", l_ArgumentNullException);
				throw(l_ArgumentNullException);
			}

			//get the Object for the given OldName from the hashtable
			IUniquelyNamed l_UniquelyNamedObject = (IUniquelyNamed) m_UniquelyNamedObjects[a_EventArgs.OldName];

			if(l_UniquelyNamedObject == null)
			{
				InvalidOperationException l_UniqueLyNamedObjectNotInHashtableException = new InvalidOperationException("Name Changed Event raised by an object which is not registered with the UniquelyNamedObjectManager.");
				Log.Error("The UniquelyNamedObjectManager is registered to the NameChangedEvent of an object which is not in its hashtable.", l_UniqueLyNamedObjectNotInHashtableException);
				throw(l_UniqueLyNamedObjectNotInHashtableException);
			}

			//ensure that the object returned from hashtable with the OldName is the same as the Sender
			//of the Name Changed Event.
			if(!object.ReferenceEquals(a_Sender, l_UniquelyNamedObject))
			{
				InvalidOperationException l_HashtableEntryWrongObjectException = new InvalidOperationException("Object registered with old name " + a_EventArgs.OldName + " is not the same object which raised the Name Changed Event.");
				Log.Error("Object registered with old name " + a_EventArgs.OldName + " is not the same object which raised the Name Changed Event.", l_HashtableEntryWrongObjectException);
				throw(l_HashtableEntryWrongObjectException);
			}

			//if the hashtable already contains the NewName
			//restore old name and throw duplicate unqiue name exception 
			if(m_UniquelyNamedObjects.Contains(a_EventArgs.NewName))
			{
				//if the object which currently has the requested new name is the sender object
				//the sender object is trying to set it self to what it is already set to.
				//ignore it.
				if (object.ReferenceEquals(a_Sender, m_UniquelyNamedObjects[a_EventArgs.NewName]))
					return;

				//set the objects name back to the old name,
				//disable the name changed event during that action

				IUniquelyNamed l_NamedObject = a_Sender as IUniquelyNamed;
				// The handler is detached while the old name is restored, so the reverse change
				// does not raise this handler again.
				l_NamedObject.NameChanged -= new NameChangedEventHandler(NamedObject_NameChanged);
				((IUniquelyNamed)a_Sender).UniqueName = a_EventArgs.OldName;
				l_NamedObject.NameChanged += new NameChangedEventHandler(NamedObject_NameChanged);

				//throw exception
				throw new DuplicateUniqueNameException("An object already exists with the Unique Name '" + a_EventArgs.NewName + "'.");
			}

			//update the hashtable with the new name.
			Hashtable l_UniquelyNamedObjectsSynced = Hashtable.Synchronized(m_UniquelyNamedObjects);
			// Remove then Add rekeys the object under its new name, which was checked above to be
			// free.
			l_UniquelyNamedObjectsSynced.Remove(a_EventArgs.OldName);
			l_UniquelyNamedObjectsSynced.Add(l_UniquelyNamedObject.UniqueName,l_UniquelyNamedObject);
		}
		
		#endregion
		#region IDictionary Interface Members

        //---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
		public bool IsReadOnly
		{
			get
			{//readonly... go figure
				return m_RegisteredObjects.IsReadOnly;
			}
		}
		//---------------------------------------------------------------------------------
		
		//---------------------------------------------------------------------------------
		IDictionaryEnumerator IDictionary.GetEnumerator()
        {
			// Keys and values of each entry are the same object.
			return m_RegisteredObjects.GetEnumerator();
        }
		//---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public IEnumerator GetEnumerator()
		{
			// Enumerates the registered objects themselves rather than key and value pairs.
			return m_RegisteredObjects.Values.GetEnumerator();
		}
		//---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public object this[object a_Object]
		{
			get
			{
				return m_RegisteredObjects[a_Object];
			}
			set
			{
				((IDictionary)this).Add(a_Object,value);
			}
		}
		//---------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------- 
		public void Remove(object a_Object)
        {
			// Removing an unregistered object does nothing and raises no event. The object is
			// also taken out of the type lists and the unique-name table.
			if(this.Contains(a_Object))
			{
				this.RemoveUniquelyNamedObject(a_Object as IUniquelyNamed);
				lock(m_ImplementedTypes.SyncRoot)
				{
					foreach(ArrayList l_ObjectList in m_ImplementedTypes.Values)
						ArrayList.Synchronized(l_ObjectList).Remove(a_Object);
				}
				Hashtable l_RegisteredObjectsSynced = Hashtable.Synchronized(m_RegisteredObjects);
				l_RegisteredObjectsSynced.Remove(a_Object);
				OnObjectRemoved(new CollectionEventArgs(a_Object));
			}
		}
		//---------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------- 
		public bool Contains(object a_Object)
		{
			return m_RegisteredObjects.Contains(a_Object);
		}
		//---------------------------------------------------------------------------------
        //--------------------------------------------------------------------------------- 
		public void Clear()
		{
			// The registered set, the type lists and the unique names are all cleared.
			foreach(IUniquelyNamed l_NamedObject in m_UniquelyNamedObjects.Values)
				l_NamedObject.NameChanged -= new NameChangedEventHandler(NamedObject_NameChanged);
			Hashtable.Synchronized(m_UniquelyNamedObjects).Clear();
			Hashtable.Synchronized(m_ImplementedTypes).Clear();
			m_RegisteredObjects.Clear();
			OnObjectsCleared(new CollectionEventArgs(null));
		}
		//---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public ICollection Values
		{
			get
			{//should be the same as in array list
				return m_RegisteredObjects.Values;
			}
		}
		//---------------------------------------------------------------------------------
        //---------------------------------------------------------------------------------
		void IDictionary.Add(object a_Key, object a_Value)
		{
			// A key must be the value itself, which keeps the invariant of m_RegisteredObjects.
			if(object.ReferenceEquals(a_Key, a_Value))
			{
				Add(a_Value);
			}
			else
			{//Notfound Exception. incomptaiable objects types. not the same reference 
				NotSupportedException l_NotSupportedException = new NotSupportedException("Can not use a specified key to register an object, the object its self must be the key.");
				Log.Error("Throwing Not Supported Exception in Object Manager.", l_NotSupportedException);
				throw(l_NotSupportedException);
			}
		}
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Registers an object with the Object Manager.
        /// </summary>
        /// <param name="a_Object">An object to register in the ObjectManager.</param>
        /// <exception type="ArgumentNullException">Thrown when the given object is null.</exception>
        /// <exception type="ArgumentException">Thrown when the given object is already registered.</exception>
        //--------------------------------------------------------------------------------- 
		public void Add(object a_Object)
		{
			if(a_Object == null)
			{			
				ArgumentNullException l_ArgumentNullException = new ArgumentNullException("a_Object", "Attempting to register a null object with the Object Manager.");
				Log.Error("Specified object is null.",l_ArgumentNullException);
				throw (l_ArgumentNullException);
			}

			if(this.Contains(a_Object))
			{
				ArgumentException l_ArgumentException = new ArgumentException("Object has already been registered with the Object Manager.", "a_Object");
				Log.Error("Specified object already exists in the Object Manager.",l_ArgumentException);
				throw (l_ArgumentException);
			}

			//add the object to the appropriate special collections
			this.AddUniquelyNamedObject(a_Object as IUniquelyNamed);

			//add all the inheritance types this object supports to the object manager.
			this.AddObjectInheritanceTypes(a_Object);

			//add all the interface types this object supports to the object manager.
			this.AddObjectInterfaceTypes(a_Object); 
		
			//add it to the hashmap
			Hashtable l_RegisteredObjectsSynced = Hashtable.Synchronized(m_RegisteredObjects);
			// The object is stored only after all type lists are updated, so ObjectAdded handlers
			// see complete indexes.
			l_RegisteredObjectsSynced[a_Object] = a_Object;

			//raise the object added event
			OnObjectAdded(new CollectionEventArgs(a_Object)); 
		}
		//---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public ICollection Keys
		{
			get
			{//should be the same as in array list
				return m_RegisteredObjects.Keys;
			}
		}
		//---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public bool IsFixedSize
		{
			get
			{//should be the same as in array list
				return m_RegisteredObjects.IsFixedSize;
			}
		}
		//---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public bool IsSynchronized
		{
			get
			{//dependant upon when the object is created. rght now it is not.
				return m_RegisteredObjects.IsSynchronized;
			}
		}
		//---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public int Count
		{
			get
			{//should be the same as in array list
				return m_RegisteredObjects.Count;
			}
		}
		//---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public void CopyTo(Array a_Array, int a_Index)
		{
			m_RegisteredObjects.CopyTo(a_Array, a_Index);
		}
		//---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		public object SyncRoot
		{
			get
			{//needed for the collection interface
				// This is the static lock also used for creating the singleton.
				return (object) m_SyncRoot; 
			}
		}
		//---------------------------------------------------------------------------------
		//---------------------------------------------------------------------------------
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return m_RegisteredObjects.Values.GetEnumerator(); 
		}
		#endregion		
	}
}
