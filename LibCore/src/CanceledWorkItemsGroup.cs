/*
 * Holds one settable cancellation flag; the shared static NotCanceledWorkItemsGroup instance
 * starts uncanceled, like every new instance.
 */
namespace LibCore
{
    public class CanceledWorkItemsGroup
    {
        public static readonly CanceledWorkItemsGroup NotCanceledWorkItemsGroup = new CanceledWorkItemsGroup();

        private bool m_IsCanceled = false;

        public bool IsCanceled
        {
            get { return m_IsCanceled; }
            set { m_IsCanceled = value; }
        }
    }
}
