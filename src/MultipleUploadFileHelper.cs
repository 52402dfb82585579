/*
 * Uploads several local files into one destination folder, one after another on a single
 * background thread, through DAVHelper.UploadFile. For each file it raises FileUploading before
 * the upload and FileUploaded after it, passing the same ProgressEventArgs object both times. A
 * FileUploaded handler therefore sees the Success and ErrorMessage set by the upload step. Both
 * events fire on the worker thread, so a Windows Forms handler must marshal to the UI thread
 * before it touches controls.
 */
using System;
using System.Threading;
using System.IO;

namespace ListItemEditor
{
    public class MultipleUploadFileHelper
    {
        public event EventHandler<ProgressEventArgs> FileUploading;

        public event EventHandler<ProgressEventArgs> FileUploaded;

        /// <summary>
        /// Returns as soon as the thread starts. For three files, FileUploaded reports CurrentItem
        /// 0, 1 and 2 with TotalItems 3, so the last file shows CurrentItem equal to TotalItems -
        /// 1.
        /// </summary>
        public void UploadMultipleFiles(string destFolderUrl, params string[] sourcePaths)
        {
            ThreadStart tStart = () =>
            {
                int tOffset = 0;
                foreach (var tSourcePath in sourcePaths)
                {
                    ProgressEventArgs tArgs = new ProgressEventArgs(tOffset, sourcePaths.Length, true, tSourcePath, null);
                    if (this.FileUploading != null)
                        FileUploading(this, tArgs);
                    try
                    {
                        // The destination URL is the folder plus the file name. A folder ending in
                        // Docs/ and a source path ending in \b.txt give .../Docs/b.txt, and
                        // TrimEnd keeps the result to a single slash.
                        var tDestFullUrl = destFolderUrl.TrimEnd('/') + "/" + Path.GetFileName(tSourcePath);
                        DAVHelper.UploadFile(tDestFullUrl, tSourcePath);
                    }
                    catch (Exception ex)
                    {
                        // A failed upload is recorded in the event args and the loop goes on, so
                        // one bad file does not stop the rest.
                        tArgs.Success = false;
                        tArgs.ErrorMessage = ex.Message;
                    }
                    if (this.FileUploaded != null)
                        FileUploaded(this, tArgs);
                    tOffset++;
                }
            };
            var tThread = new Thread(tStart);
            tThread.Start();
        }

        /// <summary>
        /// CurrentItem is the zero-based position and TotalItems the file count. Success starts
        /// true and is cleared only when an upload throws.
        /// </summary>
        public class ProgressEventArgs : EventArgs
        {
            #region field
            private int mCurrentItem;

            private int mTotalItems;

            private bool mSuccess;

            private string mFileName;

            private string mErrorMessage;
            #endregion

            public int CurrentItem
            {
                get { return mCurrentItem; }
                set { mCurrentItem = value; }
            }

            public int TotalItems
            {
                get { return mTotalItems; }
                set { mTotalItems = value; }
            }

            public bool Success
            {
                get { return mSuccess; }
                set { mSuccess = value; }
            }

            public string FileName
            {
                get { return mFileName; }
                set { mFileName = value; }
            }

            public string ErrorMessage
            {
                get { return mErrorMessage; }
                set { mErrorMessage = value; }
            }

            public ProgressEventArgs(int currentItem, int totalItems, bool success, string fileName, string errorMessage)
            {
                this.CurrentItem = currentItem;
                this.TotalItems = totalItems;
                this.Success = success;
                this.FileName = fileName;
                this.ErrorMessage = errorMessage;
            }
        }
    }
}
