/*
 * Shows the devices whose archives were found on a flash card and loads those archives into the
 * database one at a time. LoadButton_Click opens the first row's path through the main form's
 * OpenPath and passes AfterOpenPath as the callback. Each AfterOpenPath call moves IndexArxivLoad
 * to the next row and opens it, and after the last row it restores the controls and refreshes the
 * main form's device list.
 */
namespace BrasaTia;

public partial class FoundOnFlashForm : Form
{
    /// <summary>
    /// Row currently being loaded; LoadButton_Click and AfterOpenPath share it.
    /// </summary>
    private int IndexArxivLoad;

    public FoundOnFlashForm()
    {
        InitializeComponent();
    }

    private void FoundOnFlashForm_Load(object sender, EventArgs e)
    {
        CenterToParent();
    }

    public void ShowDeviceInListView(List<MainForm.DeviceInfoFromFlash> DeviceList)
    {
        FoundDeviceListView.Items.Clear();

        for (var i = 0; i < DeviceList.Count; i++)
        {
            // The item's own text is the blank first column, so SubItems[1] holds the serial
            // number, SubItems[2] the archive path and SubItems[3] an empty status cell.
            FoundDeviceListView.Items.Add("");
            FoundDeviceListView.Items[FoundDeviceListView.Items.Count - 1].SubItems.Add(DeviceList[i].SerialNumber);
            FoundDeviceListView.Items[FoundDeviceListView.Items.Count - 1].SubItems.Add(DeviceList[i].PathToArxiv);
            FoundDeviceListView.Items[FoundDeviceListView.Items.Count - 1].SubItems.Add("");
        }
    }

    private void CloseButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void LoadButton_Click(object sender, EventArgs e)
    {
        // The controls stay locked until the last archive is done, so the form cannot be closed or
        // the load restarted partway.
        ControlBox = false;
        LoadButton.Enabled = false;
        CloseButton.Enabled = false;
        Program.MAINFORM.StripStatusLabel.Text = "Идет загрузка архивов с FLASH карты...";

        if (FoundDeviceListView.Items.Count != 0)
        {
            const bool IsOnlyFindArxiv = true;

            IndexArxivLoad = 0;

            Program.MAINFORM.OpenPath(FoundDeviceListView.Items[IndexArxivLoad].SubItems[2].Text, IsOnlyFindArxiv, FoundDeviceListView.Items[IndexArxivLoad], AfterOpenPath);
        }
    }

    public string AfterOpenPath()
    {
        // With three rows, the calls after rows 0 and 1 start rows 1 and 2. The call after row 2
        // makes the index 3, equal to Count, and ends the load.
        IndexArxivLoad++;

        if (IndexArxivLoad != FoundDeviceListView.Items.Count)
        {
            const bool IsOnlyFindArxiv = true;

            Program.MAINFORM.OpenPath(FoundDeviceListView.Items[IndexArxivLoad].SubItems[2].Text, IsOnlyFindArxiv, FoundDeviceListView.Items[IndexArxivLoad], AfterOpenPath);
        }
        else
        {
            Program.MAINFORM.StripProgressBar.Visible = false;
            Program.MAINFORM.StripStatusLabel.Text = "Архивы с FLASH карты загружены";
            CloseButton.Text = "Закрыть";
            CloseButton.Enabled = true;
            LoadButton.Visible = false;
            ControlBox = true;

            Program.MAINFORM.GetDeviceFromDataBase();
        }

        return "";
    }
}
