using System;
using System.Windows.Forms;

namespace Example
{
    /// <summary>
    /// A small host for LinkListCtrl: shows a row of links and reports each click.
    /// Items come from the command line when any are given.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string[] items = args.Length > 0 ? args : new[] { "Home", " ", "News", "Sports", "About" };

            Form form = new Form { Text = "LinkListCtrl example", Width = 400, Height = 120 };
            Label status = new Label { Dock = DockStyle.Bottom, Text = "Click a link." };
            LinkListCtrl.LinkListCtrl links = new LinkListCtrl.LinkListCtrl { Left = 12, Top = 12 };
            links.LinkItem = items;
            // Set after LinkItem: the highlight is applied when the control loads.
            links.SelectText = items[args.Length > 0 ? 0 : 2].Trim();
            links.LinkClicked += (sender, e) =>
            {
                string line = "Clicked: " + ((LinkLabel)sender).Text + "; SelectText: " + links.SelectText;
                status.Text = line;
                Console.WriteLine(line);
            };
            form.Controls.Add(links);
            form.Controls.Add(status);

            Application.EnableVisualStyles();
            Application.Run(form);
        }
    }
}
