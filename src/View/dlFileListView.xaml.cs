/*
 * View - Download File List View
 *
 *
 */

using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using IXDAZO.MyDebug;
using IXDAZO.Helper;
using IXDAZO.Properties;
using IXDAZO.Func;
using IXDAZO.Model;

namespace IXDAZO.View
{
    /// <summary>
    /// dlFileListView.xaml
    /// </summary>
    public partial class dlFileListView : Window
    {
        // Pop-window presence flag
        public bool dispFlag = false;

        // Pop-up window size
        private ViewModel.HwAlldlFileListViewModel hwvmListVM = new ViewModel.HwAlldlFileListViewModel();
        private int defszX = 600;
        private int defszY = 350;

        // Window constructor
        public dlFileListView()
        {

            // At design time the constructor returns before InitializeComponent, so the designer
            // never loads the icon or hooks the view model.
            if (MyDebug.MyDebug.IsInDesignMode())
            {
                return;
            }

            InitializeComponent();

            // Setting the icon of the application
            this.Icon = MyUty.GetMainIcon(Properties.Resources.MainIconName);

            // Adding a close request event handler
            this.hwvmListVM.RequestClose += delegate
            {
                // Closing from the view model goes through OnClosing, so while dispFlag is set
                // this hides the window instead of destroying it.
                this.Close();
            };
        }

        // Event window is loaded.
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        // Called immediately after the window is instantiated.
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            try
            {
                // Instantiate clause for the dialog box to display
                Helper.Win32API wapi = new Helper.Win32API(this, this.defszX, this.defszY);
                // Execute
                wapi.SourceInitialized();
            }
            catch
            {
            }
        }

        // Called immediately after the window is closed.
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // The list is emptied on every close request, even when the close is cancelled and the
            // window is only hidden.
            this.hwvmListVM.hwDlList.Clear();      // 一応

            // Restore flag for pop-ups
            if (dispFlag)
            {
                // While dispFlag is true the window is kept alive and reused; the next AddDlData
                // call can show it again without building a new window.
                e.Cancel = true;
            }
            else
            {
                // The close processing of the window
                base.OnClosing(e);
            }

            // Hidden is set in both branches, so a cancelled close still takes the window off
            // screen.
            this.Visibility = System.Windows.Visibility.Hidden;

            // Instantiate clause of the dialog
            Helper.Win32API wapi = new Helper.Win32API(this, this.defszX, this.defszY);
            // Run-time
            wapi.Close();
        }

        // Add the download list data
        public void AddDlData(ArrayList mdlList)
        {
            // All entries from one call are grouped into a single AlldlFileListViewModel, so each
            // call adds at most one group.
            ViewModel.AlldlFileListViewModel allDLList = new ViewModel.AlldlFileListViewModel();

            // Every element of mdlList must be a dlFileListModel, or the foreach cast throws
            // InvalidCastException.
            foreach (Model.dlFileListModel dlmodel in mdlList)
            {
                allDLList.DlList.Add(new ViewModel.dlFileListViewModel
                {
                    SrNumber = dlmodel.SrNumber,
                    FileNumber = dlmodel.FileNumber,
                    FileAllPath = dlmodel.PathName + "\\" + dlmodel.FileName,
                    PathName = dlmodel.PathName,
                    FileName = dlmodel.FileName,
                    SelectFlag = dlmodel.SelectFlag
                });
            }

            // An empty input adds no group, but the data context and dispFlag below are still set.
            if (allDLList.DlList.Count > 0)
            {
                this.hwvmListVM.hwDlList.Add(allDLList);
            }

            // Setting the data context
            this.DataContext = this.hwvmListVM;

            // Set the window display flag to valid
            this.dispFlag = true;
        }

        // Clear the download list data
        public void ClearDlData()
        {
            this.hwvmListVM.hwDlList.Clear();
        }

        // Check downloaded
        public Boolean IsExistDlList()
        {
            Boolean ret = false;

            // True as soon as any group holds at least one entry; with no groups, or only empty
            // ones, the result is false.
            foreach (ViewModel.AlldlFileListViewModel item in this.hwvmListVM.hwDlList)
            {
                if (item.DlList.Count > 0)
                {
                    ret = true;
                    break;
                }
            }

            return ret;
        }

        // Event button is pressed
        private void ChangeButton_Click(object sender, RoutedEventArgs e)
        {
        }

        private void DowloadList_Help_Click(object sender, RoutedEventArgs e)
        {
            MyUty.ShowHelp(MyUty.GetHelpPath(Properties.Resources.MCR4VforWin_chm), "/html/030_menu/010_communication/010_download.html#downloads_list");
        }
    }
}
