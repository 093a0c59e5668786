using System;

namespace BarcodeScale
{
    /// <summary>
    /// Handler signature for events that carry DownloadEventArgs.
    /// </summary>
    public delegate void DownloadEventHandler(object sender, DownloadEventArgs e);

    /// <summary>
    /// The result of a download run: true when the host may go on (the data is up to date, or the
    /// user chose to carry on with the data already stored), false when it may not.
    /// </summary>
    public class DownloadEventArgs : EventArgs
    {
        public DownloadEventArgs(bool result)
        {
            Result = result;
        }

        public bool Result { get; private set; }
    }
}
