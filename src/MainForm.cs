using Microsoft.Data.Sqlite;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace BrasaTia;

public partial class MainForm : Form
{
    /// <summary>
    /// One device's archive folder on the flash card; the folder's name is the serial number.
    /// </summary>
    public class DeviceInfoFromFlash
    {
        public string SerialNumber;
        public string PathToArxiv;
    }

    // A folder that holds any of these is one device's archive; they are loaded in this order.
    private readonly string[] ArxivFiles = { "hour.csv", "day.csv", "mont.csv", "summ.csv" };

    private readonly SqliteConnection DBconnection;

    public MainForm()
    {
        InitializeComponent();

        // The database file lives in the working directory and is created on first start.
        DBconnection = new SqliteConnection("Data Source=DataBase.db");
        DBconnection.Open();
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        GetDeviceFromDataBase();
    }

    private void LoadFromFlashMenuItem_Click(object sender, EventArgs e)
    {
        using (var dialog = new FolderBrowserDialog())
        {
            if (dialog.ShowDialog(this) == DialogResult.OK)
                OpenPath(dialog.SelectedPath, false, null, null);
        }
    }

    public void GetDeviceFromDataBase()
    {
        DeviceListView.Items.Clear();

        var Devices = Program.dataBaseClass.GetTableOnDevices(DBconnection);
        if (Devices == null)
            return;

        foreach (var Device in Devices)
            DeviceListView.Items.Add(new ListViewItem(new[] { Device.SerialNumber, Device.Adres, Device.Description, Device.People, Device.Tel, Device.Document }));
    }

    /// <summary>
    /// With IsOnlyFindArxiv false, finds the archive folders in PathToArxiv and below it and offers
    /// them in FoundOnFlashForm. With it true, loads the one archive folder PathToArxiv into the
    /// database in the background, writes the outcome into Item's status subitem and then calls
    /// AfterOpenPath on the window's thread.
    /// </summary>
    public void OpenPath(string PathToArxiv, bool IsOnlyFindArxiv, ListViewItem Item, Func<string> AfterOpenPath)
    {
        if (!IsOnlyFindArxiv)
        {
            var DeviceList = new List<DeviceInfoFromFlash>();
            foreach (var Folder in Directory.GetDirectories(PathToArxiv, "*", SearchOption.AllDirectories).Prepend(PathToArxiv))
            {
                if (ArxivFiles.Any(Name => File.Exists(Path.Combine(Folder, Name))))
                    DeviceList.Add(new DeviceInfoFromFlash { SerialNumber = new DirectoryInfo(Folder).Name, PathToArxiv = Folder });
            }

            // FoundOnFlashForm can't be closed once Load is pressed on an empty list.
            if (DeviceList.Count == 0)
            {
                StripStatusLabel.Text = "Архивы приборов на FLASH карте не найдены";
                return;
            }

            using (var foundOnFlashForm = new FoundOnFlashForm())
            {
                foundOnFlashForm.ShowDeviceInListView(DeviceList);
                foundOnFlashForm.ShowDialog(this);
            }
            return;
        }

        var Files = ArxivFiles.Select(Name => new FileInfo(Path.Combine(PathToArxiv, Name))).Where(Info => Info.Exists).ToList();
        string SerialNumber = new DirectoryInfo(PathToArxiv).Name;
        // Joins this load's archive rows to their configuration row.
        string Tranzaction_id = DateTime.Now.Ticks.ToString();

        StripProgressBar.Value = 0;
        StripProgressBar.Maximum = (int)Files.Sum(Info => Info.Length);
        StripProgressBar.Visible = true;

        // AddDataToDataBase reports its progress through Invoke, so the window keeps pumping
        // messages while the files load.
        Task.Run(() =>
        {
            var Errors = new List<string>();
            var LastResult = new ResultAddDataToDataBase();
            foreach (var Info in Files)
            {
                try
                {
                    string Result = new CSVfileClass().OpenCSVfile(Info.FullName, out CSVfile csvfile);
                    if (Result == "OK")
                    {
                        var Added = Program.dataBaseClass.AddDataToDataBase(DBconnection, SerialNumber, Info.Name, Info.Length, csvfile, Tranzaction_id, LastResult, this);
                        LastResult.IsAddedInSrednie_podsystems |= Added.IsAddedInSrednie_podsystems;
                        LastResult.IsAddedInSummarnue_podsystems |= Added.IsAddedInSummarnue_podsystems;
                    }
                    else if (Result == "ERROR")
                        Errors.Add($"{Info.Name}: ошибка формата");
                }
                catch (Exception ex)
                {
                    Errors.Add($"{Info.Name}: {ex.Message}");
                }
            }

            BeginInvoke(new Action(() =>
            {
                Item.SubItems[3].Text = Errors.Count == 0 ? "Загружен" : string.Join("; ", Errors);
                AfterOpenPath();
            }));
        });
    }
}
