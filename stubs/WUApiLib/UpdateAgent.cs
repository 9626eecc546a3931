// Stand-in for the Windows Update Agent, a part of the Windows host that the program reaches
// through COM. It keeps a catalogue of updates in a JSON file, [ { "Title": "...",
// "IsInstalled": false, "EulaAccepted": false }, ... ] (EulaAccepted is true when left out),
// named by the environment variable DRIVERSCANNER_UPDATE_CATALOGUE,
// else wua-catalogue.json beside the program (a copy of stubs/WUApiLib/wua-catalogue.json).
// Search("IsInstalled=0") finds the updates not installed; Install marks them installed and
// writes the catalogue back, and refuses an update whose licence terms are not accepted.
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace WUApiLib
{
    /// <summary>
    /// The searcher and installer each reread the catalogue file on every call, so a search made
    /// after Install no longer finds the updates it installed.
    /// </summary>
    public class UpdateSession : IUpdateSession
    {
        internal static string CataloguePath()
        {
            string path = Environment.GetEnvironmentVariable("DRIVERSCANNER_UPDATE_CATALOGUE");
            return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wua-catalogue.json") : path;
        }

        public IUpdateSearcher CreateUpdateSearcher() => new UpdateSearcher();

        public UpdateDownloader CreateUpdateDownloader() => new UpdateDownloader();

        public IUpdateInstaller CreateUpdateInstaller() => new UpdateInstaller();
    }

    internal class Update : IUpdate
    {
        public string Title { get; set; }

        public bool EulaAccepted { get; set; }

        public void AcceptEula() => EulaAccepted = true;
    }

    public class UpdateCollection : IUpdateCollection
    {
        private readonly List<IUpdate> updates = new List<IUpdate>();

        public IUpdate this[int index]
        {
            get => updates[index];
            set => updates[index] = value;
        }

        public int Count => updates.Count;

        public int Add(IUpdate value)
        {
            updates.Add(value);
            return updates.Count - 1;
        }

        public IEnumerator GetEnumerator() => updates.GetEnumerator();
    }

    internal class UpdateSearcher : IUpdateSearcher
    {
        public ISearchResult Search(string criteria)
        {
            // The real agent parses a criteria language such as IsInstalled=0 and Type='Driver';
            // this stub accepts only IsInstalled=0, ignores spaces, and throws on anything else.
            if (criteria.Replace(" ", "") != "IsInstalled=0")
            {
                throw new ArgumentException("Unsupported criteria: " + criteria);
            }
            var result = new UpdateCollection();
            foreach (JObject entry in JArray.Parse(File.ReadAllText(UpdateSession.CataloguePath())))
            {
                if (!(bool)entry["IsInstalled"])
                {
                    result.Add(new Update { Title = (string)entry["Title"], EulaAccepted = (bool?)entry["EulaAccepted"] ?? true });
                }
            }
            return new SearchResult { Updates = result };
        }
    }

    internal class SearchResult : ISearchResult
    {
        public UpdateCollection Updates { get; set; }
    }

    internal class OperationResult : IDownloadResult, IInstallationResult
    {
        public OperationResultCode ResultCode { get; set; }
    }

    public class UpdateDownloader
    {
        public UpdateCollection Updates { get; set; }

        /// <summary>
        /// Unlike the real downloader, this one transfers nothing and only reports succeeded for a
        /// non-empty collection, failed otherwise.
        /// </summary>
        public IDownloadResult Download()
        {
            return new OperationResult { ResultCode = Updates.Count > 0 ? OperationResultCode.orcSucceeded : OperationResultCode.orcFailed };
        }
    }

    internal class UpdateInstaller : IUpdateInstaller
    {
        public UpdateCollection Updates { get; set; }

        public IInstallationResult Install()
        {
            IUpdate refused = Updates.Cast<IUpdate>().FirstOrDefault(u => !u.EulaAccepted);
            if (refused != null)
            {
                throw new InvalidOperationException("The licence terms of " + refused.Title + " are not accepted.");
            }
            string path = UpdateSession.CataloguePath();
            JArray catalogue = JArray.Parse(File.ReadAllText(path));
            var titles = new HashSet<string>(Updates.Cast<IUpdate>().Select(u => u.Title));
            foreach (JObject entry in catalogue)
            {
                if (titles.Contains((string)entry["Title"]))
                {
                    entry["IsInstalled"] = true;
                }
            }
            File.WriteAllText(path, catalogue.ToString(Formatting.Indented));
            return new OperationResult { ResultCode = OperationResultCode.orcSucceeded };
        }
    }
}
