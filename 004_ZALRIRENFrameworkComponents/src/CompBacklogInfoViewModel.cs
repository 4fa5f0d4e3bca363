namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// A plain class with no change notification, so the view only sees the value Spgzt has when it
    /// binds.
    /// </summary>
    public class CompBacklogInfoViewModel
    {
        public CompBacklogInfoViewModel()
        {
            // Fixed initial value. Nothing shown here explains its meaning.
            Spgzt = "030020001";
        }

        public string Spgzt { get; set; }

    }
}
