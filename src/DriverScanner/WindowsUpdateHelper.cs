/*
 * Drives the Windows Update Agent through WUApiLib. One method searches for updates not yet
 * installed and reports how many; the other downloads and installs them one at a time. Progress
 * text goes through UpdateStatus to a label (marshalled onto its thread when needed), to the
 * console and to an optional callback. Search, Download and Install are synchronous, so both
 * public methods block their caller until the agent returns, and errors are reported as status
 * text rather than thrown.
 */
using System;
using System.Collections.Generic;

using WUApiLib;
using System.Windows.Forms;
namespace DriverScanner
{
    public class WindowsUpdateHelper
    {
        public System.Windows.Forms.Label statusLabel;
        private Action<string> _statusCallback;
        /// <summary>
        /// A helper built this way has no callback; the other constructor leaves statusLabel null
        /// instead.
        /// </summary>
        public WindowsUpdateHelper(System.Windows.Forms.Label statusLabel)
        {
            this.statusLabel = statusLabel;
        }

        public WindowsUpdateHelper(Action<string> statusCallback)
        {
            this._statusCallback = statusCallback;
        }

        /// <summary>
        /// All three branches write to the console and call the callback; they differ only in how
        /// the label, if any, is set.
        /// </summary>
        private void UpdateStatus(String message)
        {
            if (statusLabel == null)
            {
                Console.WriteLine(message);
                _statusCallback?.Invoke(message);
                return;
            }
            if (statusLabel.InvokeRequired)
            {
                // Invoke waits until the label's thread has applied the text, so a worker thread
                // pauses here for each message.
                statusLabel.Invoke(new Action(() => statusLabel.Text = message));
                Console.WriteLine(message);
                _statusCallback?.Invoke(message);
                return;
            }
            else
            {
                statusLabel.Text = message;
                Console.WriteLine(message);
                _statusCallback?.Invoke(message);
                return;
            }
        }
        

        public void CheckForUpdates()
        {
            try
            {
               

                UpdateStatus("Checking for updates...Please wait...");

                // Create update session and searcher
                UpdateSession session = new UpdateSession();
                IUpdateSearcher searcher = session.CreateUpdateSearcher();

                // Search for updates that haven't been installed
                ISearchResult searchResult = searcher.Search("IsInstalled=0");

                UpdateStatus($"Found {searchResult.Updates.Count} updates.");

                // List the updates
                foreach (IUpdate update in searchResult.Updates)
                {
                    // Titles go only to the console; the status shows just the count.
                    Console.WriteLine("Title: " + update.Title);
                }
            

               
              
        }
            catch (Exception ex)
            {
                UpdateStatus("An error occurred while checking for updates: " + ex.Message);
            }
        }

        public void DownloadAndInstallUpdates()
        {
            try
            {
                UpdateStatus("Searching for updates...Please wait...");

                // Create update session and searcher
                UpdateSession session = new UpdateSession();
                IUpdateSearcher searcher = session.CreateUpdateSearcher();

                // Search for updates that haven't been installed
                ISearchResult searchResult = searcher.Search("IsInstalled=0");
                UpdateStatus($"Found {searchResult.Updates.Count} updates.");

                // If there are updates available, download and install them
                if (searchResult.Updates.Count > 0)
                {
                    // Each update gets its own one-item collection for download and install, so a
                    // failed download skips only that update. The status shows position and total,
                    // such as [3/7].
                    for (int i = 0; i < searchResult.Updates.Count; i++)
                    {
                        IUpdate update = searchResult.Updates[i];
                        // An update is installed only once its licence terms are accepted.
                        if (!update.EulaAccepted)
                        {
                            update.AcceptEula();
                        }
                        UpdateStatus($"[{i + 1}/{searchResult.Updates.Count}] Downloading");
                        // Get all updates by adding them to a collection
                        UpdateCollection updatesToInstall = new UpdateCollection();
                        updatesToInstall.Add(update);
                        UpdateDownloader downloader = session.CreateUpdateDownloader();
                        downloader.Updates = updatesToInstall;
                        IDownloadResult downloadResult = downloader.Download();

                        // Any result other than orcSucceeded, including success with errors, is
                        // reported as a download failure and the install is skipped.
                        if (downloadResult.ResultCode == OperationResultCode.orcSucceeded)
                        {
                            UpdateStatus("Downloaded:Installing...");

                            // Install the updates
                            IUpdateInstaller installer = session.CreateUpdateInstaller();
                            installer.Updates = updatesToInstall;

                            IInstallationResult installResult = installer.Install();
                            // The install result is shown as the enum name and not checked
                            // further; the loop moves on either way.
                            UpdateStatus($"Installed | Result: {installResult.ResultCode}");
                        }
                        else
                        {
                            UpdateStatus("Failed to download");
                        }
                    }

                }
                else
                {
                    UpdateStatus("Your system is up to date!!!");
                }


            }
            catch (Exception ex)
            {
                // An exception ends the whole run, so updates after the failing one are not
                // attempted, while earlier installs remain.
                UpdateStatus("An error occurred: " + ex.Message);
            }
        }
    }
}
