namespace BarcodeScale
{
    /// <summary>
    /// Handler signature for events that carry DownloadEventArgs.
    /// </summary>
    public delegate void DownloadEventHandler(object sender, DownloadEventArgs e);
}
