namespace LibControls {
    /// <summary>
    /// An object that must be operated on after introduction to another object because that is the cleanest way design-wise
    /// </summary>
    public interface IChildObjectEditor : IObjectEditor {

        /// <summary>
        /// The parent is given along with the name of the property through which the child is
        /// reached.
        /// </summary>
        void IntroduceThroughParentObject(object a_ParentObject, string a_ChildObjectPropertyAcessor);
    }
}
