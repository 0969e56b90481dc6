namespace BrasaTia;

partial class MainForm
{
    private System.ComponentModel.IContainer components;

    private MenuStrip menuStrip1;
    private ToolStripMenuItem LoadFromFlashMenuItem;

    public ListView DeviceListView;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private ColumnHeader columnHeader3;
    private ColumnHeader columnHeader4;
    private ColumnHeader columnHeader5;
    private ColumnHeader columnHeader6;

    private StatusStrip statusStrip1;
    public ToolStripStatusLabel StripStatusLabel;
    public ToolStripProgressBar StripProgressBar;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        menuStrip1 = new MenuStrip();
        LoadFromFlashMenuItem = new ToolStripMenuItem();
        DeviceListView = new ListView();
        columnHeader1 = new ColumnHeader();
        columnHeader2 = new ColumnHeader();
        columnHeader3 = new ColumnHeader();
        columnHeader4 = new ColumnHeader();
        columnHeader5 = new ColumnHeader();
        columnHeader6 = new ColumnHeader();
        statusStrip1 = new StatusStrip();
        StripStatusLabel = new ToolStripStatusLabel();
        StripProgressBar = new ToolStripProgressBar();
        SuspendLayout();

        menuStrip1.Items.AddRange(new ToolStripItem[] { LoadFromFlashMenuItem });
        menuStrip1.Name = "menuStrip1";
        menuStrip1.TabIndex = 0;

        LoadFromFlashMenuItem.Name = "LoadFromFlashMenuItem";
        LoadFromFlashMenuItem.Text = "Загрузить архивы с Flash карты...";
        LoadFromFlashMenuItem.Click += LoadFromFlashMenuItem_Click;

        DeviceListView.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, columnHeader6 });
        DeviceListView.Dock = DockStyle.Fill;
        DeviceListView.FullRowSelect = true;
        DeviceListView.Name = "DeviceListView";
        DeviceListView.TabIndex = 1;
        DeviceListView.UseCompatibleStateImageBehavior = false;
        DeviceListView.View = View.Details;

        columnHeader1.Text = "Серийный номер";
        columnHeader1.Width = 112;

        columnHeader2.Text = "Адрес";
        columnHeader2.Width = 160;

        columnHeader3.Text = "Объект";
        columnHeader3.Width = 160;

        columnHeader4.Text = "Контактное лицо";
        columnHeader4.Width = 120;

        columnHeader5.Text = "Телефон";
        columnHeader5.Width = 100;

        columnHeader6.Text = "№ договора";
        columnHeader6.Width = 100;

        statusStrip1.Items.AddRange(new ToolStripItem[] { StripStatusLabel, StripProgressBar });
        statusStrip1.Name = "statusStrip1";
        statusStrip1.TabIndex = 2;

        StripStatusLabel.Name = "StripStatusLabel";

        StripProgressBar.Name = "StripProgressBar";
        StripProgressBar.Size = new Size(200, 16);
        StripProgressBar.Visible = false;

        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(784, 441);
        Controls.Add(DeviceListView);
        Controls.Add(statusStrip1);
        Controls.Add(menuStrip1);
        MainMenuStrip = menuStrip1;
        Name = "MainForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Архивы приборов";
        Load += MainForm_Load;
        ResumeLayout(false);
        PerformLayout();
    }
}
