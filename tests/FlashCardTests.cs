/*
 * Drives the main window end to end. It writes two device folders onto a fake card, one nested a
 * level deeper, and builds MainForm over a database in the temporary folder. Calling OpenPath
 * shows FoundOnFlashForm modally. A timer running inside that modal loop records the devices
 * found, presses Load, waits for Close to become enabled, reads the statuses and closes the
 * dialog. Afterwards the test checks the statuses and the imported tables.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrasaTia;
using Xunit;

namespace BrasaTia.Tests
{
    public class FlashCardTests
    {
        [Fact]
        public void MainWindowLoadsEveryArchiveFolderOnTheCard()
        {
            using var archives = new Archives("DataBase.db");
            string card = Path.Combine(archives.Folder, "card");
            Archives.Write(Path.Combine(card, "2001"), "hour.csv", Archives.Hour);
            Archives.Write(Path.Combine(card, "2001"), "summ.csv", Archives.Summ);
            // Device 2002 gets a bad hourly file and a day file whose row has an extra cell, but a
            // good summary file. This shows that failed files don't stop the others loading.
            Archives.Write(Path.Combine(card, "more", "2002"), "hour.csv", "Котельная;Дата;VN, h;Неизвестный;", ";01.03.21 1:00;1;2;");
            Archives.Write(Path.Combine(card, "more", "2002"), "day.csv", Archives.Hour[0], Archives.Hour[1] + "1;");
            Archives.Write(Path.Combine(card, "more", "2002"), "summ.csv", Archives.Summ);

            string workingDirectory = Environment.CurrentDirectory;
            // MainForm opens DataBase.db relative to the working directory in its constructor, so
            // the directory is switched only around the construction.
            Environment.CurrentDirectory = archives.Folder;
            var mainForm = new MainForm();
            Environment.CurrentDirectory = workingDirectory;
            // FoundOnFlashForm starts each load through Program.MAINFORM.
            Program.MAINFORM = mainForm;
            mainForm.Show();

            string[] found = null, statuses = null;
            string closeText = null;
            bool loadVisible = true;
            int ticks = 0;
            // A Windows Forms timer ticks on the UI thread and keeps firing while ShowDialog runs
            // its own message loop, which lets it operate the modal dialog.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.OfType<FoundOnFlashForm>().FirstOrDefault();
                if (dialog == null)
                    return;
                var items = dialog.FoundDeviceListView.Items.Cast<ListViewItem>();
                if (found == null)
                {
                    // On the first tick with the dialog open, the test records the serials from
                    // subitem 1 and starts the loads.
                    found = items.Select(item => item.SubItems[1].Text).OrderBy(serial => serial).ToArray();
                    ((Button)dialog.Controls["LoadButton"]).PerformClick();
                }
                else if (dialog.Controls["CloseButton"].Enabled || ++ticks > 600)
                {
                    timer.Stop();
                    closeText = dialog.Controls["CloseButton"].Text;
                    loadVisible = dialog.Controls["LoadButton"].Visible;
                    statuses = items.OrderBy(item => item.SubItems[1].Text).Select(item => item.SubItems[3].Text).ToArray();
                    dialog.Close();
                }
            };
            timer.Start();

            // ShowDialog blocks, so this returns only after the timer has closed the dialog.
            mainForm.OpenPath(card, false, null, null);

            Assert.Equal(new[] { "2001", "2002" }, found);
            Assert.Equal("Закрыть", closeText);
            Assert.False(loadVisible);
            Assert.Equal("Загружен", statuses[0]);
            // OpenPath joins a folder's file errors with "; ", each prefixed by its file name, in
            // the order hour, day, month, summary.
            Assert.StartsWith("hour.csv: ", statuses[1]);
            Assert.Contains("day.csv: ", statuses[1]);
            Assert.Equal(3, archives.Count("SELECT count(*) FROM ak_2001_hour"));
            Assert.Equal(2, archives.Count("SELECT count(*) FROM ak_2001_summ"));
            Assert.Equal(2, archives.Count("SELECT count(*) FROM ak_2002_summ"));
            // The rejected hourly file leaves device 2002's hour table empty, while its summary
            // rows still load.
            Assert.Equal(0, archives.Count("SELECT count(*) FROM ak_2002_hour"));
            Assert.Equal(1, archives.Count("SELECT count(*) FROM ak_2001_srednie_podsystems"));
            // The main list shows both devices after the loads.
            Assert.Equal(new[] { "2001", "2002" }, mainForm.DeviceListView.Items.Cast<ListViewItem>().Select(item => item.Text).OrderBy(serial => serial));
            mainForm.Close();
        }
    }
}
