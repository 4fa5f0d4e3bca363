/*
 * Event handler delegates that pass a sender and multi-file cancel or upload arguments.
 */
namespace ZALRIREN.Framework.Components
{
    public delegate void MultiFileCancelEventHandler(object sender, MultiFileCancelEventArgs e);

    public delegate void MultiFileUploadEventHandler(object sender, MultiFileUploadEventArgs e);
}
