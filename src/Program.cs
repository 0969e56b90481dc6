namespace BrasaTia;

public static class Program
{
    /// <summary>
    /// The main window, through which FoundOnFlashForm starts each archive load.
    /// </summary>
    public static MainForm MAINFORM;

    /// <summary>
    /// The one DataBaseClass that the main window and the report converters use.
    /// </summary>
    public static DataBaseClass dataBaseClass = new DataBaseClass();

    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        MAINFORM = new MainForm();
        Application.Run(MAINFORM);
    }
}
