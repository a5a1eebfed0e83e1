namespace LibControls
{
    /// <summary>
    /// Static container for a reference to the document view for the main form.  Just a start
    /// on trying to get data and views to not always look for their host container.
    /// </summary>
    public static class MainFormDocumentViewRef
    {
        /// <summary>
        /// The main form document view
        /// </summary>
        public static LibControls.DocumentView.DocumentView Reference;
    }
}
