/*
 * Object browser node kinds: none, single field, field collection or whole object.
 */
namespace LibControls {
    public enum ObjectBrowserNodeTypeEnum { None, SingleField, CollectionOfFields, WholeObject };
}
