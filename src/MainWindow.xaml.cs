/*
 * Runs a game launcher window whose Play button drives a fixed pipeline: a self-update check,
 * download and extraction of versioned patches, hash-based repair of listed files, then starting
 * client.exe with server settings fetched as JSON. A self-update downloads a new executable,
 * starts it with --update arguments and exits. That copy sees the flag in MainWindow's
 * constructor, moves itself into the old executable's path, restarts from there and exits. Patch
 * and repair archives, and every entry extracted from them, are resolved under the launcher folder
 * through PathInAppDir. CurrentVersion is the shared game-version state: it is loaded from
 * game.ver, then advanced and saved after each applied patch, while failures are appended to
 * launcher.log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json;

namespace launcher_en
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Compared with the server's launcher.version text in CheckLauncherUpdate; it must stay
        /// parseable by System.Version, so it carries no prefix.
        /// </summary>
        private const string LauncherVersion = "1.0.2";

        /// <summary>
        /// Folder of the running executable, falling back to the base directory when ProcessPath is
        /// null; root for the log, game.ver, patches and client.exe.
        /// </summary>
        private static readonly string AppDir =
            Path.GetDirectoryName(Environment.ProcessPath ?? AppContext.BaseDirectory);

        private static readonly string LogFile =
            Path.Combine(AppDir, "launcher.log");

        /// <summary>
        /// Appends one timestamped line to launcher.log; any I/O error is swallowed so logging
        /// never interrupts the caller.
        /// </summary>
        private static void Log(string msg)
        {
            try
            {
                File.AppendAllText(LogFile,
                    $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {msg}{Environment.NewLine}");
            }
            catch { }
        }

        private readonly string LauncherVersionUrl =
            "http://203.0.113.10/launcher/launcher.version";

        private readonly string LauncherExeUrl =
            "http://203.0.113.10/launcher/launcher_new.exe";

        private readonly string VersionsJsonUrl =
            "http://203.0.113.10/launcher/version.json";

        private readonly string PatchBaseUrl =
            "http://203.0.113.10/launcher/data/";

        /// <summary>
        /// Holds the installed game version as text, for example ver.1.0.0; it is rewritten after
        /// every applied patch.
        /// </summary>
        private readonly string VersionFilePath =
            Path.Combine(AppDir, "game.ver");

        /// <summary>
        /// Default used when game.ver is missing; LoadCurrentVersion then writes it out as the
        /// baseline.
        /// </summary>
        private string CurrentVersion = "ver.1.0.0";

        /// <summary>
        /// Shared by every request in this class; a stalled server surfaces as an exception that
        /// the calling step catches and logs.
        /// </summary>
        private static readonly HttpClient client = new HttpClient
        {
            Timeout = TimeSpan.FromSeconds(30)
        };

        private readonly string FilesJsonUrl =
            "http://203.0.113.10/launcher/files.json";

        /// <summary>
        /// The same executable doubles as its own updater: with --update as the first argument it
        /// runs RunUpdater instead of the normal UI, so the Loaded handler is never attached.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            var args = Environment.GetCommandLineArgs();
            if (args.Length > 1 && args[1] == "--update")
            {
                RunUpdater(args);
                return;
            }

            Loaded += (s, e) =>
            {
                // Toggling Topmost on and off brings the window to the front without leaving it
                // pinned above other windows.
                Activate();
                Topmost = true;
                Topmost = false;
                LoadCurrentVersion();
                lblStatus.Visibility = Visibility.Hidden;
                fileProgressBar.Value  = 0;
                totalProgressBar.Value = 0;
            };
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// UseShellExecute lets the system open the URL in the default browser; a failure only
        /// shows its message.
        /// </summary>
        private void OpenUrl(string url)
        {
            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName        = url,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnDonate_Click(object sender, RoutedEventArgs e)
        {
            OpenUrl("http://game-portal.example/points.html");
        }

        private void btnWebsite_Click(object sender, RoutedEventArgs e)
        {
            OpenUrl("http://game-portal.example/index.html");
        }

        private void btnWhatsApp_Click(object sender, RoutedEventArgs e)
        {
            OpenUrl("https://chat.whatsapp.com/INVITE_CODE");
        }

        private void btnFacebook_Click(object sender, RoutedEventArgs e)
        {
            OpenUrl("https://www.facebook.com/profile.php?id=PROFILE_ID&locale=pt_");
        }

        /// <summary>
        /// DragMove makes the window movable by dragging and may only be called while the left
        /// button is down.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }

        /// <summary>
        /// Reads game.ver into CurrentVersion, trimmed so a trailing newline doesn't break
        /// ParseVersion; if the file is absent the default is written instead. On error the label
        /// still shows whatever CurrentVersion holds.
        /// </summary>
        private void LoadCurrentVersion()
        {
            try
            {
                if (File.Exists(VersionFilePath))
                {
                    CurrentVersion = File.ReadAllText(VersionFilePath).Trim();
                }
                else
                {
                    File.WriteAllText(VersionFilePath, CurrentVersion);
                }
                lblGameVer.Text = CurrentVersion;
            }
            catch (Exception ex)
            {
                Log("LoadCurrentVersion error: " + ex.Message);
                lblGameVer.Text = CurrentVersion;
            }
        }

        /// <summary>
        /// Normalises version text to three parts for System.Version comparison: blank gives 0.0.0,
        /// a ver. prefix is dropped, then missing parts are padded. Example: ver.1.2 becomes 1.2
        /// and then 1.2.0, and 3 becomes 3.0.0. Text that still isn't a valid version makes the
        /// constructor throw.
        /// </summary>
        private static System.Version ParseVersion(string v)
        {
            if (string.IsNullOrWhiteSpace(v))
                return new System.Version(0, 0, 0);

            if (v.StartsWith("ver.", StringComparison.OrdinalIgnoreCase))
                v = v.Substring(4);

            if (!v.Contains("."))
                v = v + ".0.0";
            else if (v.Count(c => c == '.') == 1)
                v = v + ".0";

            return new System.Version(v);
        }

        /// <summary>
        /// Runs the steps strictly in order, each awaited so the UI stays responsive while the
        /// button is disabled. Each step catches and logs its own failures, so a failed update or
        /// repair still falls through to launching the game; this catch reports anything that
        /// escapes.
        /// </summary>
        private async void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            btnPlay.IsEnabled = false;
            lblStatus.Visibility = Visibility.Visible;

            try
            {
                Log("=== btnPlay_Click START ===");

                lblStatus.Text = "Checking launcher update...";
                fileProgressBar.Value  = 0;
                totalProgressBar.Value = 0;

                Log("Step 1: CheckLauncherUpdate");
                // True means the new launcher has been started and this one is shutting down, so
                // nothing else may run.
                var needsRelaunch = await CheckLauncherUpdate();
                if (needsRelaunch)
                    return;

                Log("Step 2: CheckGameUpdate");
                lblStatus.Text = "Checking game updates...";
                await CheckGameUpdate();

                Log("Step 3: CheckImportantFilesAsync");
                lblStatus.Text = "Checking important files...";
                await CheckImportantFilesAsync();

                Log("Step 4: LaunchGame");
                lblStatus.Text = "Launching game...";
                await LaunchGame();

                Log("=== btnPlay_Click END ===");
            }
            catch (Exception ex)
            {
                Log($"btnPlay_Click error: {ex}");
                MessageBox.Show("Erro:\n" + ex.Message + "\n\nDetalhes no launcher.log", "Erro",
                                MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // Runs on every path, including the early return, so the button is never left
                // disabled.
                btnPlay.IsEnabled = true;
                lblStatus.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Fetches ip and port from gameconfig.json, checks that client.exe exists, starts it with
        /// those values, and keeps the launcher open only if the client exits within three seconds.
        /// Every failure branch shows a message and returns, leaving the launcher usable.
        /// </summary>
        private async Task LaunchGame()
        {
            try
            {
                // Listed only for the log and the not-found message, to show what the folder does
                // contain.
                var exeFiles = Directory.GetFiles(AppDir, "*.exe");
                Log("AppDir = " + AppDir);
                Log("Exe files found: " + string.Join(", ", exeFiles.Select(Path.GetFileName)));

                var json = await client.GetStringAsync(
                    "http://203.0.113.10/launcher/gameconfig.json");

                Log("gameconfig.json response: " + json.Trim());

                var config = JsonConvert.DeserializeObject<GameConfig>(json);

                if (config == null)
                {
                    Log("gameconfig.json deserialized to null");
                    MessageBox.Show("Erro: gameconfig.json retornou dados inválidos.",
                                    "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // The ip is pasted into a single argument string, so whitespace or quotes would
                // split or break it; such values are refused. A null ip passes and yields an empty
                // ip= field.
                if (config.ip != null && config.ip.Any(c => char.IsWhiteSpace(c) || c == '"'))
                {
                    Log("gameconfig.json contains an invalid ip value");
                    MessageBox.Show("Erro: gameconfig.json retornou dados inválidos.",
                                    "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                string clientPath = Path.Combine(AppDir, "client.exe");

                if (!File.Exists(clientPath))
                {
                    Log("client.exe not found at: " + clientPath);
                    MessageBox.Show(
                        $"client.exe não encontrado em:\n{clientPath}\n\n" +
                        $"Arquivos .exe na pasta:\n{string.Join("\n", exeFiles.Select(Path.GetFileName))}",
                        "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // port is an int, so a port missing from the JSON appears here as port=0.
                string args = $"ur;name=server;ip={config.ip};port={config.port}";

                Log($"Launching: \"{clientPath}\" {args} | WorkingDir={AppDir}");

                var psi = new ProcessStartInfo
                {
                    FileName         = clientPath,
                    Arguments        = args,
                    UseShellExecute  = true,
                    WorkingDirectory = AppDir
                };

                // With UseShellExecute, Process.Start can return null when no new process is
                // created; that case is handled below.
                var proc = Process.Start(psi);

                if (proc == null)
                {
                    Log("Process.Start returned null");
                    MessageBox.Show("Process.Start retornou null — o client.exe pode não ter iniciado.",
                                    "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                Log($"client.exe started, PID={proc.Id}. Waiting 3s to check if alive...");

                // The delay lets an immediate exit of the client be detected before the launcher
                // closes itself.
                await Task.Delay(3000);

                bool exited = false;
                int  exitCode = 0;
                // HasExited or ExitCode can throw when the process cannot be queried; the error is
                // ignored and the client is then treated as still running.
                try
                {
                    exited = proc.HasExited;
                    if (exited)
                        exitCode = proc.ExitCode;
                }
                catch { }

                if (exited)
                {
                    Log($"client.exe exited immediately with code {exitCode}");
                    MessageBox.Show(
                        $"client.exe iniciou mas fechou imediatamente.\n" +
                        $"Código de saída: {exitCode}\n\n" +
                        $"Isso pode indicar que falta alguma DLL ou o client não suporta esses argumentos.\n\n" +
                        $"Comando usado:\n{clientPath} {args}",
                        "Client fechou", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                Log("client.exe is running. Shutting down launcher.");
                Application.Current.Shutdown();
            }
            catch (Exception ex)
            {
                Log($"LaunchGame error: {ex}");
                MessageBox.Show("Erro ao iniciar o jogo:\n\n" + ex.Message + "\n\nDetalhes no launcher.log",
                                "Erro", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Runs in the freshly downloaded copy: args[2] is the old launcher path and args[3] this
        /// copy's path, as passed by CheckLauncherUpdate. With fewer arguments it just exits.
        /// </summary>
        private void RunUpdater(string[] args)
        {
            if (args.Length < 4)
            {
                Application.Current.Shutdown();
                return;
            }

            string currentExe = args[2];
            string tmpExe     = args[3];

            // Waits up to 10 seconds for each process named like the old executable, so its file
            // is no longer locked before it is moved.
            foreach (var proc in Process.GetProcessesByName(Path.GetFileNameWithoutExtension(currentExe)))
            {
                try { proc.WaitForExit(10000); } catch { }
            }

            try
            {
                // The old executable is renamed to .bak rather than deleted, so it can be restored
                // if the swap fails; any stale backup is cleared first so that rename doesn't fail
                // on an existing file.
                string backupExe = currentExe + ".bak";

                if (File.Exists(backupExe))
                    File.Delete(backupExe);

                if (File.Exists(currentExe))
                    File.Move(currentExe, backupExe);

                // Moves this copy into the old path, then starts it from there as a normal launch.
                File.Move(tmpExe, currentExe);

                Process.Start(currentExe);

                // The backup may still be locked; failure to delete it is ignored.
                try { if (File.Exists(backupExe)) File.Delete(backupExe); } catch { }
            }
            catch (Exception ex)
            {
                Log("RunUpdater error: " + ex.Message);

                // Rollback runs only when the old path is empty and the backup exists, so a move
                // that already succeeded is never undone.
                string backupExe = currentExe + ".bak";
                try
                {
                    if (!File.Exists(currentExe) && File.Exists(backupExe))
                        File.Move(backupExe, currentExe);
                }
                catch { }
            }

            Application.Current.Shutdown();
        }

        /// <summary>
        /// Returns true only when a newer launcher was downloaded and started; no update, an
        /// unparseable version or a download error all return false and Play continues with this
        /// launcher. Example: server text 1.0.3 exceeds 1.0.2, so the update runs.
        /// </summary>
        private async Task<bool> CheckLauncherUpdate()
        {
            try
            {
                var latestStr  = (await client.GetStringAsync(LauncherVersionUrl)).Trim();
                var latest     = new System.Version(latestStr);
                var current    = new System.Version(LauncherVersion);

                if (latest > current)
                {
                    lblStatus.Text = "Updating launcher...";
                    totalProgressBar.Value = 10;

                    // The path of this process is handed to the new copy so it knows which file to
                    // replace.
                    string currentExe = Process.GetCurrentProcess().MainModule.FileName;
                    string tmpExe     = Path.Combine(AppDir, "launcher_update.tmp.exe");

                    using (var r  = await client.GetAsync(LauncherExeUrl))
                    {
                        r.EnsureSuccessStatusCode();
                        using (var fs = new FileStream(tmpExe, FileMode.Create,
                                                       FileAccess.Write, FileShare.None))
                            await r.Content.CopyToAsync(fs);
                    }

                    totalProgressBar.Value = 100;

                    // Both paths are quoted so folders with spaces survive argument parsing.
                    Process.Start(tmpExe, $"--update \"{currentExe}\" \"{tmpExe}\"");
                    Application.Current.Shutdown();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log("CheckLauncherUpdate error: " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Applies every listed version newer than CurrentVersion in ascending order. Example:
        /// installed ver.1.0.0 with server entries 1.0.2, 1.0.1 and 0.9 applies 1.0.1 then 1.0.2. A
        /// malformed version string anywhere in the list makes ParseVersion throw, which ends the
        /// whole step with only a log line.
        /// </summary>
        private async Task CheckGameUpdate()
        {
            try
            {
                var json     = await client.GetStringAsync(VersionsJsonUrl);
                var data     = JsonConvert.DeserializeObject<VersionData>(json);

                if (data?.versions == null || data.versions.Count == 0)
                    return;

                var current  = ParseVersion(CurrentVersion);
                var updates  = data.versions
                                   .Where(x => ParseVersion(x.version) > current)
                                   .OrderBy(x => ParseVersion(x.version))
                                   .ToList();

                if (updates.Count == 0)
                {
                    lblStatus.Text = "Game is up to date.";
                    totalProgressBar.Value = 100;
                    return;
                }

                // Total progress per version: with 4 updates the bar starts the second at
                // (2-1)*100/4 = 25 and ends it at 50.
                int total = updates.Count;
                int index = 0;

                foreach (var version in updates)
                {
                    index++;
                    lblStatus.Text = "Updating " + version.version;
                    totalProgressBar.Value = ((index - 1) * 100.0) / total;

                    if (!string.IsNullOrEmpty(version.file))
                    {
                        // The archive is saved under the folder by its relative name from the
                        // manifest; a name that escapes the folder throws and aborts the step.
                        var zipPath = PathInAppDir(version.file);
                        fileProgressBar.Value = 0;

                        await DownloadFileWithProgressAsync(PatchBaseUrl + version.file, zipPath);

                        fileProgressBar.Value = 60;
                        ExtractZip(zipPath);

                        fileProgressBar.Value = 90;
                        // A failure to delete the archive doesn't undo the applied patch.
                        try { File.Delete(zipPath); } catch { }

                        fileProgressBar.Value = 100;
                    }
                    else
                    {
                        fileProgressBar.Value = 100;
                    }

                    // Each deletion is resolved inside the folder; an escaping path or a locked
                    // file is skipped silently without stopping the others.
                    if (version.delete != null)
                    {
                        foreach (var path in version.delete)
                        {
                            try
                            {
                                var full = PathInAppDir(path);
                                if (File.Exists(full)) File.Delete(full);
                            }
                            catch { }
                        }
                    }

                    // Recorded after each version, so a failure in a later one leaves game.ver at
                    // the last fully applied patch and the next run resumes from there.
                    CurrentVersion = version.version;
                    try { File.WriteAllText(VersionFilePath, CurrentVersion); } catch { }
                    lblGameVer.Text = CurrentVersion;

                    totalProgressBar.Value = (index * 100.0) / total;
                }

                totalProgressBar.Value = 100;
            }
            catch (Exception ex)
            {
                Log("CheckGameUpdate error: " + ex.Message);
            }
        }

        /// <summary>
        /// Writes every entry under the launcher folder, overwriting existing files. Entries whose
        /// Name is empty are directory records, so only their folder is created. An entry path
        /// outside the folder makes PathInAppDir throw, leaving earlier entries already written.
        /// </summary>
        private static void ExtractZip(string zipPath)
        {
            using var archive = ZipFile.OpenRead(zipPath);

            foreach (var entry in archive.Entries)
            {
                var dest      = PathInAppDir(entry.FullName);
                var directory = Path.GetDirectoryName(dest);

                if (!string.IsNullOrEmpty(directory))
                    Directory.CreateDirectory(directory);

                if (!string.IsNullOrEmpty(entry.Name))
                    entry.ExtractToFile(dest, true);
            }
        }

        /// <summary>
        /// Resolves a relative path against AppDir and throws IOException if the result lies
        /// outside it. The root gets a trailing separator so a sibling folder sharing the prefix
        /// fails: with root C:\Game\, both C:\Game2\x and ..\x are rejected. A rooted input
        /// replaces AppDir in Path.Combine and passes only if it points inside the folder; case is
        /// ignored.
        /// </summary>
        private static string PathInAppDir(string relativePath)
        {
            var root = Path.GetFullPath(AppDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(Path.Combine(AppDir, relativePath));

            if (!full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                throw new IOException("Path outside the launcher folder: " + relativePath);

            return full;
        }

        /// <summary>
        /// Downloads files.json and repairs an entry's path when the local file is missing, its
        /// SHA-256 differs from hash, or hash is blank; repair means downloading the entry's
        /// archive and extracting it over the folder. Entries without an archive name are checked
        /// but never repaired, and entries with a blank path are skipped yet still count toward
        /// progress.
        /// </summary>
        private async Task CheckImportantFilesAsync()
        {
            try
            {
                var json = await client.GetStringAsync(FilesJsonUrl);
                var data = JsonConvert.DeserializeObject<FileCheckData>(json);

                if (data?.files == null || data.files.Count == 0)
                {
                    return;
                }

                int total = data.files.Count;
                int idx = 0;

                foreach (var f in data.files)
                {
                    idx++;
                    totalProgressBar.Value = ((idx - 1) * 100.0) / total;
                    if (string.IsNullOrWhiteSpace(f.path)) continue;

                    var localPath = Path.Combine(AppDir, f.path);
                    bool needsRepair = true;

                    if (File.Exists(localPath))
                    {
                        // The hash is lowercase hex and is compared ignoring case, so manifests
                        // written in either case match.
                        var actual = await ComputeSha256Async(localPath);
                        if (!string.IsNullOrWhiteSpace(f.hash) &&
                            actual.Equals(f.hash, StringComparison.OrdinalIgnoreCase))
                        {
                            needsRepair = false;
                        }
                    }

                    if (needsRepair && !string.IsNullOrWhiteSpace(f.file))
                    {
                        lblStatus.Text = "Repairing " + f.path + "...";
                        fileProgressBar.Value = 0;
                        var url = PatchBaseUrl + f.file;
                        var zipPath = PathInAppDir(f.file);
                        await DownloadFileWithProgressAsync(url, zipPath);

                        fileProgressBar.Value = 70;
                        ExtractZip(zipPath);

                        fileProgressBar.Value = 95;
                        try { File.Delete(zipPath); } catch { }
                        fileProgressBar.Value = 100;
                    }
                }

                totalProgressBar.Value = 100;
            }
            catch (Exception ex)
            {
                Log("CheckImportantFiles error: " + ex.Message);
            }
        }

        /// <summary>
        /// Hashes on the thread pool so large files don't block the UI, then renders the 32 bytes
        /// as 64 lowercase hex characters.
        /// </summary>
        private static async Task<string> ComputeSha256Async(string filePath)
        {
            using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (var sha = SHA256.Create())
            {
                var hash = await Task.Run(() => sha.ComputeHash(fs));
                var sb = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }

        /// <summary>
        /// Streams the body to disk in 8 KB chunks; ResponseHeadersRead returns once headers
        /// arrive, so the whole file is never buffered in memory. An existing file at the
        /// destination is overwritten, and a non-success status throws before it is created.
        /// </summary>
        private async Task DownloadFileWithProgressAsync(string url, string destinationPath)
        {
            using (var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead))
            {
                response.EnsureSuccessStatusCode();

                // -1 when the server sends no Content-Length; the file bar then stays unchanged
                // during the download.
                var total     = response.Content.Headers.ContentLength ?? -1L;
                var readTotal = 0L;

                using (var stream = await response.Content.ReadAsStreamAsync())
                using (var fs     = new FileStream(destinationPath, FileMode.Create,
                                                   FileAccess.Write, FileShare.None))
                {
                    var buffer = new byte[8192];
                    int read;

                    while ((read = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                    {
                        await fs.WriteAsync(buffer, 0, read);
                        readTotal += read;

                        if (total > 0)
                        {
                            // Example: 4096 of 16384 bytes gives 25; clamping keeps a body longer
                            // than its declared length from exceeding 100.
                            var percent = ((double)readTotal / total) * 100.0;
                            fileProgressBar.Value = Math.Max(0, Math.Min(100, percent));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One entry of version.json: version text, an optional patch archive name relative to the
        /// data URL, and folder-relative paths to delete.
        /// </summary>
        public class GameVersion
        {
            public string version { get; set; }
            public string file { get; set; }
            public List<string> delete { get; set; }
        }

        public class VersionData
        {
            public List<GameVersion> versions { get; set; }
        }

        /// <summary>
        /// One entry of files.json: the folder-relative path to check, its expected SHA-256 hex,
        /// and the archive that restores it.
        /// </summary>
        public class ImportantFile
        {
            public string path { get; set; }
            public string hash { get; set; }
            public string file { get; set; }
        }

        public class FileCheckData
        {
            public List<ImportantFile> files { get; set; }
        }

        /// <summary>
        /// Shape of gameconfig.json; a missing port stays 0.
        /// </summary>
        private class GameConfig
        {
            public string ip { get; set; }
            public int    port { get; set; }
        }
    }

    /// <summary>
    /// Attached property that stores a hover image string on any element; nothing here reacts to
    /// it, it only holds the value for whatever reads it through GetHoverImage.
    /// </summary>
    public static class ImageHelper
    {
        public static readonly DependencyProperty HoverImageProperty =
            DependencyProperty.RegisterAttached(
                "HoverImage",
                typeof(string),
                typeof(ImageHelper),
                new PropertyMetadata(null));

        public static void SetHoverImage(DependencyObject element, string value)
        {
            element.SetValue(HoverImageProperty, value);
        }

        public static string GetHoverImage(DependencyObject element)
        {
            return (string)element.GetValue(HoverImageProperty);
        }
    }
}
