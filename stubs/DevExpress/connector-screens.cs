// Stand-in for DevExpress.Utils.ImageCollection, added for the connector screens: the one WinForms
// ImageList the collection hands its controls, refilled as images come in.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public partial class ImageCollection
    {
        private ImageList _list;

        private void Refill()
        {
            if (_list == null) return;
            _list.Images.Clear();
            for (int i = 0; i < _images.Count; i++) if (_images[i] != null) _list.Images.Add(_images.GetName(i) ?? i.ToString(), _images[i]);
        }
    }
}
