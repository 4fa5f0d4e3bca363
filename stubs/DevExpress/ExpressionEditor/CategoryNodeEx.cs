// Stand-in for DevExpress' documentation category (DevExpress.Xpf.ExpressionEditor.Native).
using System.Collections;

namespace DevExpress.Xpf.ExpressionEditor.Native
{
    /// <summary>
    /// A group of items the documentation lists; the fields are the group with ID 0.
    /// </summary>
    public class CategoryNodeEx
    {
        public int ID { get; set; }

        public IEnumerable Items { get; set; }
    }
}
