/*
 * Lets the user pick a category code for the project type of the given area data and exposes the
 * choice as SelCategory. The list comes from Category.GetCategories, and OK stores the selection
 * and ends the dialog with a true result.
 */
using Zenvavan.TalvaVel.Tools.Model;
using Autodesk.Revit.DB;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Input;
using static Zenvavan.CachedDocs;
using Zenvavan.TalvaVel.Tools.Model.Parameter;
using Category = Zenvavan.TalvaVel.Tools.Model.Parameter.Category;

namespace Zenvavan.TalvaVel.Tools.UI.View
{
    /// <summary>
    /// Interaction logic for WindowCodeList.xaml
    /// </summary>
    public partial class WindowCodeList
    {
        public Category SelCategory { get; set; }
       
        public WindowCodeList(Document doc, DataArea data)
        {
            Title = "Auto Area Calculation";
            InitializeComponent();

            List<Category> allCategories = Category.GetCategories(data.ProjectType);

            // Drops the first entry when it has no code, so only coded categories are offered. The
            // list must hold at least one entry for ElementAt(0).
            if (String.IsNullOrEmpty(allCategories.ElementAt(0).Code))
                allCategories.RemoveAt(0);

            foreach (Category category in allCategories)
                categories.Items.Add(category);
            
            this.PreviewKeyDown += HandleEsc;
        }
         private void HandleEsc(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }

        private void Ok_command(object sender, EventArgs e)
        {
            // The as cast yields null when nothing is selected, so callers must check SelCategory
            // even after a true DialogResult.
            this.SelCategory = categories.SelectedItem as Category;
            DialogResult = true;
        }
    }
}
