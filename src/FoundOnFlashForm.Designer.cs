namespace BrasaTia;

partial class FoundOnFlashForm
{
    private System.ComponentModel.IContainer components;

    private Label label1;

    public ListView FoundDeviceListView;
    private Button LoadButton;
    private Button CloseButton;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private ColumnHeader columnHeader3;
    private ColumnHeader columnHeader4;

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
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(FoundOnFlashForm));
        label1 = new Label();
        FoundDeviceListView = new ListView();
        columnHeader1 = new ColumnHeader();
        columnHeader2 = new ColumnHeader();
        columnHeader3 = new ColumnHeader();
        columnHeader4 = new ColumnHeader();
        LoadButton = new Button();
        CloseButton = new Button();
        SuspendLayout();

        label1.AutoSize = true;
        label1.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point);
        label1.Location = new Point(12, 9);
        label1.Name = "label1";
        label1.Size = new Size(364, 17);
        label1.TabIndex = 0;
        label1.Text = "Найдены архивы следующих приборов на Flash карте:";

        FoundDeviceListView.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4 });
        FoundDeviceListView.Location = new Point(12, 36);
        FoundDeviceListView.Name = "FoundDeviceListView";
        FoundDeviceListView.Size = new Size(364, 177);
        FoundDeviceListView.TabIndex = 1;
        FoundDeviceListView.UseCompatibleStateImageBehavior = false;
        FoundDeviceListView.View = View.Details;

        columnHeader1.Text = "";
        columnHeader1.Width = 15;

        columnHeader2.Text = "Серийный номер";
        columnHeader2.Width = 112;

        columnHeader3.Text = "Путь к папке с архивом";
        columnHeader3.Width = 148;

        columnHeader4.Text = "Статус";

        LoadButton.Location = new Point(12, 219);
        LoadButton.Name = "LoadButton";
        LoadButton.Size = new Size(183, 35);
        LoadButton.TabIndex = 2;
        LoadButton.Text = "Загрузить в базу данных";
        LoadButton.UseVisualStyleBackColor = true;
        LoadButton.Click += LoadButton_Click;

        CloseButton.Location = new Point(203, 219);
        CloseButton.Name = "CloseButton";
        CloseButton.Size = new Size(173, 35);
        CloseButton.TabIndex = 3;
        CloseButton.Text = "Отмена";
        CloseButton.UseVisualStyleBackColor = true;
        CloseButton.Click += CloseButton_Click;

        AutoScaleDimensions = new SizeF(7F, 15F);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(386, 259);
        Controls.Add(CloseButton);
        Controls.Add(LoadButton);
        Controls.Add(FoundDeviceListView);
        Controls.Add(label1);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        Icon = ((Icon)(resources.GetObject("$this.Icon")));
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "FoundOnFlashForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Архивы на Flash карте";
        Load += FoundOnFlashForm_Load;
        ResumeLayout(false);
        PerformLayout();
    }
}
