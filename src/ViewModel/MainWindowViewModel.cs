/*
 * Backs the main window. It exposes lazily created commands for menus and toolbars. Each command
 * either switches which tab group is visible or sends a numbered device command through a new
 * Communicate built over the CommunicateDataModel. The constructor copies missing resource files
 * into the save folder, then builds the child view models from one MainWindowModel and wires them
 * into _communicateDM so communication code can reach back to them. Tab state lives in per-group
 * validity flags plus selected indices. Recording start passes channel, trigger and
 * changed-settings checks before a command is sent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using IXDAZO;
using IXDAZO.Func;
using IXDAZO.Helper;
using IXDAZO.Model;
using IXDAZO.View;

namespace IXDAZO.ViewModel
{
	class MainWindowViewModel : ViewModelBase
	{

		#region イベント

		/// <summary>
		/// Raised by OnRequestClose when ExitAppMenu runs. The view model closes no window itself,
		/// so a subscriber has to act on the event.
		/// </summary>
		public event EventHandler RequestClose;
		public delegate void MyEventHandler(object sender, MyCloseBtnEventArgs e);
		public delegate void MyKeyEventHandler(object sender, System.Windows.Input.KeyEventArgs e);

		#endregion

		#region メニュー

		/// <summary>
		/// Built on first read and cached in the field below, so every binding shares one
		/// RelayCommand. The command parameter is cast to CommunicateDataModel in
		/// Command_0x20_Send, so the binding must pass that type or null.
		/// </summary>
		public ICommand Command_0x20
		{
			get
			{
				if (_command_0x20 == null)
				{
					_command_0x20 = new RelayCommand(
						(param) => this.Command_0x20_Send(param)
					);
				}
				return _command_0x20;
			}
		}
		private ICommand _command_0x20;

		/// <summary>
		/// Same lazy pattern; the parameter is handed to Command_0x20_A_Send and cast to
		/// CommunicateDataModel there.
		/// </summary>
		public ICommand Command_0x20_A
		{
			get
			{
				if (_command_0x20_A == null)
				{
					_command_0x20_A = new RelayCommand(
						(param) => this.Command_0x20_A_Send(param)
					);
				}
				return _command_0x20_A;
			}
		}
		private ICommand _command_0x20_A;

		/// <summary>
		/// Requests the file list only after a hardware entry and a save list are selected; see
		/// Command_0x21_Send.
		/// </summary>
		public ICommand Command_0x21
		{
			get
			{
				if (_command_0x21 == null)
				{
					_command_0x21 = new RelayCommand(
						(param) => this.Command_0x21_Send(param)
					);
				}
				return _command_0x21;
			}
		}
		private ICommand _command_0x21;

		/// <summary>
		/// Stops whatever Communicate is stored in wkcom, which is the one from the latest 0x21
		/// request or recording start.
		/// </summary>
		public ICommand Command_0x21_Cancel
		{
			get
			{
				if (_command_0x21_cancel == null)
				{
					_command_0x21_cancel = new RelayCommand(
						(param) => this.Command_0x21_CancelCommand(param)
					);
				}
				return _command_0x21_cancel;
			}
		}
		private ICommand _command_0x21_cancel;

		/// <summary>
		/// Opens Explorer on the default save folder. The parameter is ignored.
		/// </summary>
		public ICommand FileList
		{
			get
			{
				if (_fileList == null)
				{
					_fileList = new RelayCommand(
						(param) => this.FileListCommand(param)
					);
				}
				return _fileList;
			}
		}
		private ICommand _fileList;

		/// <summary>
		/// Shows the detail settings dialog modally and ignores the parameter.
		/// </summary>
		public ICommand GetData_DetailSettings
		{
			get
			{
				if (_getdata_detailsettings == null)
				{
					_getdata_detailsettings = new RelayCommand(
						(param) => this.GetDataDetailSettingsCommand(param)
					);
				}
				return _getdata_detailsettings;
			}
		}
		private ICommand _getdata_detailsettings;

		/// <summary>
		/// Recording start with idFlag 0 in ImpComRecStartSend, which leads to ComID_0x31.
		/// </summary>
		public ICommand Command_0x31
		{
			get
			{
				if (_command_0x31 == null)
				{
					_command_0x31 = new RelayCommand(
						(param) => this.Command_0x31_Send(param)
					);
				}
				return _command_0x31;
			}
		}
		private ICommand _command_0x31;

		public ICommand Command_0x32
		{
			get
			{
				if (_command_0x32 == null)
				{
					_command_0x32 = new RelayCommand(
						(param) => this.Command_0x32_Send(param)
					);
				}
				return _command_0x32;
			}
		}
		private ICommand _command_0x32;

		public ICommand Command_0x32_A
		{
			get
			{
				if (_command_0x32_A == null)
				{
					_command_0x32_A = new RelayCommand(
						(param) => this.Command_0x32_A_Send(param)
					);
				}
				return _command_0x32_A;
			}
		}
		private ICommand _command_0x32_A;

		public ICommand Command_0x33
		{
			get
			{
				if (_command_0x33 == null)
				{
					_command_0x33 = new RelayCommand(
						(param) => this.Command_0x33_Send(param)
					);
				}
				return _command_0x33;
			}
		}
		private ICommand _command_0x33;

		/// <summary>
		/// Both 0x35 commands send ComID_0x35 over _communicateDM and ignore the bound parameter
		/// for the data model. They differ only in the ComFlagID set just before sending.
		/// </summary>
		public ICommand Command_0x35_AutoSearch
		{
			get
			{
				if (_command_0x35_AutoSearch == null)
				{
					_command_0x35_AutoSearch = new RelayCommand(
						(param) => this.Command_0x35_Send_AutoSearch(param)
					);
				}
				return _command_0x35_AutoSearch;
			}
		}
		private ICommand _command_0x35_AutoSearch;

		public ICommand Command_0x35_GetBodySettings
		{
			get
			{
				if (_command_0x35_GetBodySettings == null)
				{
					_command_0x35_GetBodySettings = new RelayCommand(
						(param) => this.Command_0x35_Send_GetBodySettings(param)
					);
				}
				return _command_0x35_GetBodySettings;
			}
		}
		private ICommand _command_0x35_GetBodySettings;

		public ICommand Command_0x36
		{
			get
			{
				if (_command_0x36 == null)
				{
					_command_0x36 = new RelayCommand(
						(param) => this.Command_0x36_Send(param)
					);
				}
				return _command_0x36;
			}
		}
		private ICommand _command_0x36;

		/// <summary>
		/// Validates all scale equations before sending ComID_0x54_A; see Command_0x54_a_Send.
		/// </summary>
		public ICommand Command_0x54_a
		{
			get
			{
				if (_command_0x54_a == null)
				{
					_command_0x54_a = new RelayCommand(
						(param) => this.Command_0x54_a_Send(param)
					);
				}
				return _command_0x54_a;
			}
		}
		private ICommand _command_0x54_a;

		/// <summary>
		/// Recording start with idFlag 1. This path skips the RecSartConfirm dialog and uses
		/// ComStart_0x54.
		/// </summary>
		public ICommand Command_0x54
		{
			get
			{
				if (_command_0x54 == null)
				{
					_command_0x54 = new RelayCommand(
						(param) => this.Command_0x54_Send(param)
					);
				}
				return _command_0x54;
			}
		}
		private ICommand _command_0x54;

		public ICommand Command_0x55
		{
			get
			{
				if (_command_0x55 == null)
				{
					_command_0x55 = new RelayCommand(
						(param) => this.Command_0x55_Send(param)
					);
				}
				return _command_0x55;
			}
		}
		private ICommand _command_0x55;

		/// <summary>
		/// Deletes the checked save entries of the current slave after the number check and a
		/// confirmation.
		/// </summary>
		public ICommand Command_0x68
		{
			get
			{
				if (_command_0x68 == null)
				{
					_command_0x68 = new RelayCommand(
						(param) => this.Command_0x68_Send(param)
					);
				}
				return _command_0x68;
			}
		}
		private ICommand _command_0x68;

		/// <summary>
		/// Deletes all entries of the current slave; it refuses when the list holds one entry or
		/// none.
		/// </summary>
		public ICommand Command_0x68_A
		{
			get
			{
				if (_command_0x68_A == null)
				{
					_command_0x68_A = new RelayCommand(
						(param) => this.Command_0x68_A_Send(param)
					);
				}
				return _command_0x68_A;
			}
		}
		private ICommand _command_0x68_A;

		public ICommand Command_0x69
		{
			get
			{
				if (_command_0x69 == null)
				{
					_command_0x69 = new RelayCommand(
						(param) => this.Command_0x69_Send(param)
					);
				}
				return _command_0x69;
			}
		}
		private ICommand _command_0x69;

		public ICommand Command_Adjustment
		{
			get
			{
				if (_command_Adjustment == null)
				{
					_command_Adjustment = new RelayCommand(
						(param) => this.Command_Adjustment_Send(param)
					);
				}
				return _command_Adjustment;
			}
		}
		private ICommand _command_Adjustment;

		public ICommand Command_0xc2
		{
			get
			{
				if (_command_0xc2 == null)
				{
					_command_0xc2 = new RelayCommand(
						(param) => this.Command_0xc2_Send(param)
					);
				}
				return _command_0xc2;
			}
		}
		private ICommand _command_0xc2;

		/// <summary>
		/// Resets the body information after a Yes/No confirmation whose default answer is No.
		/// </summary>
		public ICommand Command_0xc4
		{
			get
			{
				if (_command_0xc4 == null)
				{
					_command_0xc4 = new RelayCommand(
						(param) => this.Command_0xc4_Send(param)
					);
				}
				return _command_0xc4;
			}
		}
		private ICommand _command_0xc4;

		public ICommand Command_0xd0
		{
			get
			{
				if (_command_0xd0 == null)
				{
					_command_0xd0 = new RelayCommand(
						(param) => this.Command_0xd0_Send(param)
					);
				}
				return _command_0xd0;
			}
		}
		private ICommand _command_0xd0;

		/// <summary>
		/// The 0xf0 to 0xf3 commands follow the same pattern, except 0xf2, which goes through the
		/// recording-start checks with idFlag 2.
		/// </summary>
		public ICommand Command_0xf0
		{
			get
			{
				if (_command_0xf0 == null)
				{
					_command_0xf0 = new RelayCommand(
						(param) => this.Command_0xf0_Send(param)
					);
				}
				return _command_0xf0;
			}
		}
		private ICommand _command_0xf0;

		public ICommand Command_0xf1
		{
			get
			{
				if (_command_0xf1 == null)
				{
					_command_0xf1 = new RelayCommand(
						(param) => this.Command_0xf1_Send(param)
					);
				}
				return _command_0xf1;
			}
		}
		private ICommand _command_0xf1;

		public ICommand Command_0xf2
		{
			get
			{
				if (_command_0xf2 == null)
				{
					_command_0xf2 = new RelayCommand(
						(param) => this.Command_0xf2_Send(param)
					);
				}
				return _command_0xf2;
			}
		}
		private ICommand _command_0xf2;

		public ICommand Command_0xf3
		{
			get
			{
				if (_command_0xf3 == null)
				{
					_command_0xf3 = new RelayCommand(
						(param) => this.Command_0xf3_Send(param)
					);
				}
				return _command_0xf3;
			}
		}
		private ICommand _command_0xf3;

		/// <summary>
		/// A non-null bound parameter suppresses the information box in ValidRecStartMes; a null
		/// one shows it.
		/// </summary>
		public ICommand Command_ValidRecStartMes
		{
			get
			{
				if (_command_ValidRecStartMes == null)
				{
					_command_ValidRecStartMes = new RelayCommand(
						(param) => this.ValidRecStartMes(param)
					);
				}
				return _command_ValidRecStartMes;
			}
		}
		private ICommand _command_ValidRecStartMes;

		public ICommand ExitAppMenu
		{
			get
			{
				if (_exitAppMenu == null)
				{
					_exitAppMenu = new RelayCommand(
						(param) => this.ExitApp()
					);
				}
				return _exitAppMenu;
			}
		}
		private ICommand _exitAppMenu;

		public ICommand VersionInfoMenu
		{
			get
			{
				if (_versionInfoMenu == null)
				{
					_versionInfoMenu = new RelayCommand(
						(param) => this.DispVersionMenu()
					);
				}
				return _versionInfoMenu;
			}
		}
		private ICommand _versionInfoMenu;

		public ICommand DisplayHelpMenu
		{
			get
			{
				if (_displayHelpMenu == null)
				{
					_displayHelpMenu = new RelayCommand(
						(param) => this.DispHelpMenu()
					);
				}
				return _displayHelpMenu;
			}
		}
		private ICommand _displayHelpMenu;

		public ICommand ConnectHelpMenu
		{
			get
			{
				if (_connectHelpMenu == null)
				{
					_connectHelpMenu = new RelayCommand(
						(param) => this.DispConnectHelpMenu()
					);
				}
				return _connectHelpMenu;
			}
		}
		private ICommand _connectHelpMenu;

		public ICommand UserRegistrationMenu
		{
			get
			{
				if (_userRegistrationMenu == null)
				{
					_userRegistrationMenu = new RelayCommand(
						(param) => this.DispUserRegMenu()
					);
				}
				return _userRegistrationMenu;
			}
		}
		private ICommand _userRegistrationMenu;

		public ICommand Command_Help
		{
			get
			{
				if (_command_Help == null)
				{
					_command_Help = new RelayCommand(
						(param) => this.StartHelp(param)
					);
				}
				return _command_Help;
			}
		}
		private ICommand _command_Help;

		/// <summary>
		/// Writes AutoStartFlag into the AutoStart setting and updates the startup shortcut to
		/// match.
		/// </summary>
		public ICommand AutoStartComamnd
		{
			get
			{
				if (_autoStart == null)
				{
					_autoStart = new RelayCommand(
						(param) => this.AutoStart()
					);
				}
				return _autoStart;
			}
		}
		private ICommand _autoStart;

		#endregion

		#region メニューコマンド、MenuVisibleStateプロパティ

		/// <summary>
		/// Backing fields. InitViewModel fills the menu fields straight from settings so that no
		/// change notification or settings write happens at construction.
		/// </summary>
		private RecCommonFlagEnum _autoStartFlag;
		private Boolean _menuVisibleState;
		private int _menuWidth;

		#endregion

		#region ターミナル固有プロパティ

		/// <summary>
		/// Built once on first read. Its RelayCommand is a separate instance from
		/// ShowDownloadDataTabMenu, but both call ShowDownloadDataTab.
		/// </summary>
		public ReadOnlyCollection<CommandViewModel> Commands_DownloadData
		{
			get
			{
				if (_commands_downloaddata == null)
				{
					List<CommandViewModel> cmds = CreateCommands_DownloadData();
					_commands_downloaddata = new ReadOnlyCollection<CommandViewModel>(cmds);
				}

				return _commands_downloaddata;
			}
		}

		public ICommand ShowDownloadDataTabMenu
		{
			get
			{
				if (_showDownloadDataTabMenu == null)
				{
					_showDownloadDataTabMenu = new RelayCommand(
						(param) => this.ShowDownloadDataTab()
					);
				}
				return _showDownloadDataTabMenu;
			}
		}
		private ICommand _showDownloadDataTabMenu;

		/// <summary>
		/// Three entries, in order: recording start, warning settings, scale and unit settings.
		/// Each one selects a sub-tab of the recording-start group.
		/// </summary>
		public ReadOnlyCollection<CommandViewModel> Commands
		{
			get
			{
				if (_commands == null)
				{
					List<CommandViewModel> cmds = CreateCommands();
					_commands = new ReadOnlyCollection<CommandViewModel>(cmds);
				}

				return _commands;
			}
		}

		public ICommand ShowRecStartTabMenu
		{
			get
			{
				if (_showRecStartTabMenu == null)
				{
					_showRecStartTabMenu = new RelayCommand(
						(param) => this.ShowRecStartTab()
					);
				}
				return _showRecStartTabMenu;
			}
		}
		private ICommand _showRecStartTabMenu;

		public ICommand ShowWarningSettingsTabMenu
		{
			get
			{
				if (_showWarningSettingsTabMenu == null)
				{
					_showWarningSettingsTabMenu = new RelayCommand(
						(param) => this.ShowWarningSettingsTab()
					);
				}
				return _showWarningSettingsTabMenu;
			}
		}
		public ICommand _showWarningSettingsTabMenu;

		public ICommand ShowScaleandUnitSettingsTabMenu
		{
			get
			{
				if (_showScaleandUnitSettingsTabMenu == null)
				{
					_showScaleandUnitSettingsTabMenu = new RelayCommand(
						(param) => this.ShowScaleandUnitSettingsTab()
					);
				}
				return _showScaleandUnitSettingsTabMenu;
			}
		}
		public ICommand _showScaleandUnitSettingsTabMenu;

		/// <summary>
		/// One entry that opens the TC recording-start tab.
		/// </summary>
		public ReadOnlyCollection<CommandViewModel> Commands_RecStart_TC
		{
			get
			{
				if (_commands_recstart_tc == null)
				{
					List<CommandViewModel> cmds = CreateCommands_TC();
					_commands_recstart_tc = new ReadOnlyCollection<CommandViewModel>(cmds);
				}

				return _commands_recstart_tc;
			}
		}

		public ICommand ShowRecStartTCTabMenu
		{
			get
			{
				if (_showRecStartTCTabMenu == null)
				{
					_showRecStartTCTabMenu = new RelayCommand(
						(param) => this.ShowRecStartTCTab()
					);
				}
				return _showRecStartTCTabMenu;
			}
		}
		private ICommand _showRecStartTCTabMenu;

		public ICommand ShowAdjustmentTCTabMenu
		{
			get
			{
				if (_showAdjustmentTCTabMenu == null)
				{
					_showAdjustmentTCTabMenu = new RelayCommand(
						(param) => this.ShowAdjustmentTCTab()
					);
				}
				return _showAdjustmentTCTabMenu;
			}
		}
		private ICommand _showAdjustmentTCTabMenu;

		/// <summary>
		/// Two entries: body settings, then time setting. Both open the body settings group.
		/// </summary>
		public ReadOnlyCollection<CommandViewModel> Commands_BodySettings
		{
			get
			{
				if (_commands_bodysettings == null)
				{
					List<CommandViewModel> cmds = CreateCommands_BodySettings();
					_commands_bodysettings = new ReadOnlyCollection<CommandViewModel>(cmds);
				}

				return _commands_bodysettings;
			}
		}

		public ICommand ShowBodySettingsTabMenu
		{
			get
			{
				if (_showBodySettingsTabMenu == null)
				{
					_showBodySettingsTabMenu = new RelayCommand(
						(param) => this.ShowBodySettingsTab()
					);
				}
				return _showBodySettingsTabMenu;
			}
		}
		public ICommand _showBodySettingsTabMenu;

		public ICommand ShowSetTimeTabMenu
		{
			get
			{
				if (_showSetTimeTabMenu == null)
				{
					_showSetTimeTabMenu = new RelayCommand(
						(param) => this.ShowSetTimeTab()
					);
				}
				return _showSetTimeTabMenu;
			}
		}
		public ICommand _showSetTimeTabMenu;

		#endregion

		#region UI

		/// <summary>
		/// Setting this only raises a change. The AutoStart setting and the shortcut are updated
		/// when AutoStartComamnd runs.
		/// </summary>
		public RecCommonFlagEnum AutoStartFlag
		{
			get
			{
				return _autoStartFlag;
			}
			set
			{
				if (_autoStartFlag != value)
				{
					_autoStartFlag = value;
					OnPropertyChanged("AutoStartFlag");
				}
			}
		}

		/// <summary>
		/// Also writes the in-memory setting and sets MenuWidth to the saved width or to 0. For
		/// example, hiding the menu sets MenuWidth to 0 and raises its change before the
		/// MenuVisibleState change.
		/// </summary>
		public Boolean MenuVisibleState
		{
			get
			{
				return _menuVisibleState;
			}
			set
			{
				if (_menuVisibleState != value)
				{
					_menuVisibleState = value;
					Properties.Settings.Default.MenuVisibleState = _menuVisibleState;
					MenuWidth = ((_menuVisibleState == true)) ? Properties.Settings.Default.MenuWidth : 0;

					OnPropertyChanged("MenuVisibleState");
				}
			}
		}

		public int MenuWidth
		{
			get
			{
				return _menuWidth;
			}
			set
			{
				if (_menuWidth != value)
				{
					_menuWidth = value;
					OnPropertyChanged("MenuWidth");
				}
			}
		}

		public Table1ViewModel Table1CntVM
		{
			get
			{
				return _table1VM;
			}
			set
			{
				if (_table1VM != value)
				{
					_table1VM = value;
					OnPropertyChanged("Table1CntVM");
				}
			}
		}

		public SetTimeViewModel SetTimeVM
		{
			get
			{
				return _settimeVM;
			}
			set
			{
				if (_settimeVM != value)
				{
					_settimeVM = value;
					OnPropertyChanged("SetTimeVM");
				}
			}
		}

		/// <summary>
		/// Selecting a list with no entries sends 0x20 over _communicateDM so that its contents are
		/// requested. Setting null stores the first entry of _allsaveDataListVM instead, so the
		/// field does not stay null after a set while that collection has entries.
		/// </summary>
		public SaveDataListViewModel SelectSaveDataListVM
		{
			get
			{
				return _selectSaveDataListVM;
			}
			set
			{
				if (_selectSaveDataListVM != value)
				{
					_selectSaveDataListVM = value;

					if (_selectSaveDataListVM != null)
					{
						if (_selectSaveDataListVM.SaveDataLists.Count == 0)
						{
							Command_0x20_Send(_communicateDM);
						}
					}
					else
					{
						// This falls back to the entry for the first slave. Its count is not
						// checked, so no 0x20 request is sent for it here.
						_selectSaveDataListVM = _allsaveDataListVM[0];
					}
					OnPropertyChanged("SelectSaveDataListVM");
				}
			}
		}

		public AllSaveDataListViewModel AllSaveDataListVM
		{
			get
			{
				return _allsaveDataListVM;
			}
			set
			{
				if (_allsaveDataListVM != value)
				{
					_allsaveDataListVM = value;
					OnPropertyChanged("AllSaveDataListVM");
				}
			}
		}

		public AllCOMBodyListViewModel AllCOMBodyListVM
		{
			get
			{
				return _allCOMBodyListVM;
			}
			set
			{
				if (_allCOMBodyListVM != value)
				{
					_allCOMBodyListVM = value;
					OnPropertyChanged("AllCOMBodyListVM");
				}
			}
		}

		public AplPortInfoViewModel AplPortInfoViewModel
		{
			get
			{
				return _aplPortInfoVM;
			}
			set
			{
				if (_aplPortInfoVM != value)
				{
					_aplPortInfoVM = value;
					OnPropertyChanged("AplPortInfoViewModel");
				}
			}
		}

		public AllBodyInfoViewModel AllBodyInfoVM
		{
			get
			{
				return _allBodyInfoVM;
			}
			set
			{
				if (_allBodyInfoVM != value)
				{
					_allBodyInfoVM = value;
					OnPropertyChanged("AllBodyInfoVM");
				}
			}
		}

		public CommunicateDataModel CommunicateDM
		{
			get
			{
				return _communicateDM;
			}
			set
			{
				if (_communicateDM != value)
				{
					_communicateDM = value;
					OnPropertyChanged("CommunicateDM");
				}
			}
		}

		/// <summary>
		/// Every validity flag setter calls SetBtnContVisibility before raising its own change.
		/// Clearing a flag can therefore reset a sub-tab index to -1 first.
		/// </summary>
		public bool RecStartTab_ValidFlag
		{
			get
			{
				return _recStartTab_ValidFlag;
			}
			set
			{
				if (_recStartTab_ValidFlag != value)
				{
					_recStartTab_ValidFlag = value;
					SetBtnContVisibility();
					OnPropertyChanged("RecStartTab_ValidFlag");
				}
			}
		}

		public bool RecStartTCTab_ValidFlag
		{
			get
			{
				return _recStartTCTab_ValidFlag;
			}
			set
			{
				if (_recStartTCTab_ValidFlag != value)
				{
					_recStartTCTab_ValidFlag = value;
					SetBtnContVisibility();
					OnPropertyChanged("RecStartTCTab_ValidFlag");
				}
			}
		}

		public bool DownloadDataTab_ValidFlag
		{
			get
			{
				return _downloadDataTab_ValidFlag;
			}
			set
			{
				if (_downloadDataTab_ValidFlag != value)
				{
					_downloadDataTab_ValidFlag = value;
					SetBtnContVisibility();
					OnPropertyChanged("DownloadDataTab_ValidFlag");
				}
			}
		}

		public bool WarningSettingsTab_ValidFlag
		{
			get
			{
				return _warningSettingsTab_ValidFlag;
			}
			set
			{
				if (_warningSettingsTab_ValidFlag != value)
				{
					_warningSettingsTab_ValidFlag = value;
					SetBtnContVisibility();
					OnPropertyChanged("WarningSettingsTab_ValidFlag");
				}
			}
		}

		public bool BodySettingsTab_ValidFlag
		{
			get
			{
				return _bodysettingsTab_ValidFlag;
			}
			set
			{
				if (_bodysettingsTab_ValidFlag != value)
				{
					_bodysettingsTab_ValidFlag = value;
					SetBtnContVisibility();
					OnPropertyChanged("BodySettingsTab_ValidFlag");
				}
			}
		}

		public bool SetTimeTab_ValidFlag
		{
			get
			{
				return _settimeTab_ValidFlag;
			}
			set
			{
				if (_settimeTab_ValidFlag != value)
				{
					_settimeTab_ValidFlag = value;
					SetBtnContVisibility();
					OnPropertyChanged("SetTimeTab_ValidFlag");
				}
			}
		}

		/// <summary>
		/// Pushes the new index into _table1VM, which must already exist; CreateViewModel builds it
		/// before any tab is shown.
		/// </summary>
		public int SelectMainTabIndex
		{
			get
			{
				return _selectMainTabIndex;
			}
			set
			{
				if (_selectMainTabIndex != value)
				{
					_selectMainTabIndex = value;
					_table1VM.SelectTabIndex = value;
					SetBtnContVisibility();
					OnPropertyChanged("SelectMainTabIndex");
				}
			}
		}

		public int SelectTabIndex_Download
		{
			get
			{
				return _selectTabIndex_download;
			}
			set
			{
				if (_selectTabIndex_download != value)
				{
					_selectTabIndex_download = value;
					SetBtnContVisibility();
					OnPropertyChanged("SelectTabIndex_Download");
				}
			}
		}

		/// <summary>
		/// While RecStartTab_ValidFlag is false, any incoming value is stored as -1 and the change
		/// is still raised. For example, setting 2 while the group is hidden stores -1. While the
		/// group is visible, an unchanged value returns without notification.
		/// </summary>
		public int SelectTabIndex_RecStart
		{
			get
			{
				return _selectTabIndex_recStart;
			}
			set
			{
				if (RecStartTab_ValidFlag == true)
				{
					if (_selectTabIndex_recStart != value)
					{
						_selectTabIndex_recStart = value;
						SetBtnContVisibility();
					}
					else
					{
						return;
					}
				}
				else
				{
					_selectTabIndex_recStart = -1;
				}
				OnPropertyChanged("SelectTabIndex_RecStart");
			}
		}

		/// <summary>
		/// Same gate as SelectTabIndex_RecStart, keyed on RecStartTCTab_ValidFlag.
		/// </summary>
		public int SelectTabIndex_RecStart_TC
		{
			get
			{
				return _selectTabIndex_recStart_TC;
			}
			set
			{
				if (RecStartTCTab_ValidFlag == true)
				{
					if (_selectTabIndex_recStart_TC != value)
					{
						_selectTabIndex_recStart_TC = value;
						SetBtnContVisibility();
					}
					else
					{
						return;
					}
				}
				else
				{
					_selectTabIndex_recStart_TC = -1;
				}
				OnPropertyChanged("SelectTabIndex_RecStart_TC");
			}
		}

		/// <summary>
		/// Same gate, keyed on BodySettingsTab_ValidFlag; the value is forced to -1 while the body
		/// group is hidden.
		/// </summary>
		public int SelectTabIndex_BodyInfo
		{
			get
			{
				return _selectTabIndex_bodyInfo;
			}
			set
			{
				if (BodySettingsTab_ValidFlag == true)
				{
					if (_selectTabIndex_bodyInfo != value)
					{
						_selectTabIndex_bodyInfo = value;
						SetBtnContVisibility();
					}
					else
					{
						return;
					}
				}
				else
				{
					_selectTabIndex_bodyInfo = -1;
				}
				OnPropertyChanged("SelectTabIndex_BodyInfo");
			}
		}

		/// <summary>
		/// Backing field for IsConnectUSBFlag. Nothing in this class sets the property.
		/// </summary>
		private Visibility isConnectUSBFlag;

		public Visibility IsConnectUSBFlag
		{
			get
			{
				return isConnectUSBFlag;
			}

			set
			{
				if (isConnectUSBFlag != value)
				{
					isConnectUSBFlag = value;
					OnPropertyChanged("IsConnectUSBFlag");
				}
			}
		}

		/// <summary>
		/// Maps the visible main tab and its sub-tab to a help page number from 0 to 6, which
		/// StartHelp reads. For example, the recording-start tab with the warning sub-tab gives 2,
		/// and an unknown recording-start sub-tab gives 1.
		/// </summary>
		public int TabIndex
		{
			get
			{
				if (SelectMainTabIndex == (int)MainWindowViewShowTabEnum.DownloadDataTab)
				{
					// ダウンロードのメニュー選択
					return 0;
				}
				else if (SelectMainTabIndex == (int)MainWindowViewShowTabEnum.RecStartTab)
				{
					// 計測開始設定
					switch (SelectTabIndex_RecStart)
					{
						case (int)MainWindowViewRecStartTabEnum.RecStart: return 1;
						case (int)MainWindowViewRecStartTabEnum.WarningSettings: return 2;
						case (int)MainWindowViewRecStartTabEnum.ScaleandUnitSettings: return 3;
						default: return 1;
					}
				}
				else if (SelectMainTabIndex == (int)MainWindowViewShowTabEnum.RecStartTCTab)
				{
					// 計測開始設定(TC用)
					return 6;
				}
				else if (SelectMainTabIndex == (int)MainWindowViewShowTabEnum.BodySettingsTab)
				{
					// 本体情報設定
					switch (SelectTabIndex_BodyInfo)
					{
						case (int)MainWindowViewBodySettingsTabEnum.BodySettings: return 4;
						case (int)MainWindowViewBodySettingsTabEnum.SetTimeSettings: return 5;
					}
				}

				// Reached by the body settings tab with a sub-index of -1 and by any unmatched
				// main tab, so those show the download help page.
				return 0;
			}
		}

		#endregion

		#region コンストラクタ

		/// <summary>
		/// Resource files are copied first. Then the view models are built. InitAutoStartFlag runs
		/// last and rewrites the startup shortcut from settings each time a window model is
		/// constructed.
		/// </summary>
		public MainWindowViewModel()
		{

			//UnitItemLCD.txtの初期化
			InitCopyUnitFile(Properties.Resources.UnitItemLCDName);
			// The bool result of each copy is not checked, so a failed copy does not stop
			// construction.
			InitCopyUnitFile(Properties.Resources.UnitItemFileName);
			InitCopyUnitFile(Properties.Resources.UnitItemLCDDefName);

			//エミュレータ用データファイルの初期化
			InitCopyUnitFile(Properties.Resources.EmuDataFileName);

			// Builds every child view model and the shared CommunicateDataModel, then calls
			// InitViewModel.
			CreateViewModel();
			InitAutoStartFlag();
		}

		#endregion

		#region インスタンス変数

		public bool CurrentAutoStartFlag;

		private MainWindowModel _mainModel;
		private Table1ViewModel _table1VM;
		private SettingsTableViewModel _settingsTableVM;
		private SetTimeViewModel _settimeVM;
		private AllSaveDataListViewModel _allsaveDataListVM;
		private AllBodyInfoViewModel _allBodyInfoVM;
		private CommunicateDataModel _communicateDM;
		private AplPortInfoViewModel _aplPortInfoVM;
		/// <summary>
		/// Holds the Communicate from the latest 0x21 request or recording start so the cancel
		/// command can call ComStop on it. It is null until one of those has run.
		/// </summary>
		private Communicate wkcom;
		private SaveDataListViewModel _selectSaveDataListVM;
		private AllCOMBodyListViewModel _allCOMBodyListVM;

		private ReadOnlyCollection<CommandViewModel> _commands_downloaddata;
		private ReadOnlyCollection<CommandViewModel> _commands;
		private ReadOnlyCollection<CommandViewModel> _commands_recstart_tc;
		private ReadOnlyCollection<CommandViewModel> _commands_bodysettings;

		private bool _recStartTab_ValidFlag;
		private bool _recStartTCTab_ValidFlag;
		private bool _downloadDataTab_ValidFlag;
		private bool _warningSettingsTab_ValidFlag;
		private bool _bodysettingsTab_ValidFlag;
		private bool _settimeTab_ValidFlag;

		private int _selectMainTabIndex;
		private int _selectTabIndex_download;
		private int _selectTabIndex_recStart;
		private int _selectTabIndex_recStart_TC;
		private int _selectTabIndex_bodyInfo;

		#endregion

		#region メソッド

		/// <summary>
		/// メニューバー　'0x20'を送信する
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x20_Send(Object param)
		{
			// A new Communicate is made per call. A parameter of another type throws on the cast,
			// and null passes through the cast as null.
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0x20);
		}

		/// <summary>
		/// メニューバー　'0x20_A'を送信する
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x20_A_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0x20_A);
		}

		/// <summary>
		/// メニューバー　'0x20_B'を送信する
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x20_B_Send(Object param)
		{
			// Reached through InitTableInfo with _communicateDM as the parameter; no menu command
			// binds it.
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0x20_B);
		}

		/// <summary>
		/// 0x21ファイルリストの要求
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x21_Send(Object param)
		{
			// Both the hardware selection and the save-list selection are required. Either failure
			// shows the same warning and sends nothing.
			if (_communicateDM.AllCOMBodyListVM.IsSelectHW() == false)
			{
				MessageBox.Show(Properties.Messages.Select_DownloadList, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}

			if (_communicateDM.AllSaveDataListVM.IsSelectSaveList() == false)
			{
				MessageBox.Show(Properties.Messages.Select_DownloadList, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
				return;
			}

			//ダウンロードのコマンドを送信できる場合のみファイルリストに要求を送信する
			wkcom = new Communicate((CommunicateDataModel)(param));
			if (_communicateDM.CanComFlag == true)
			{
				wkcom.ComStart(Properties.Settings.Default.ComID_0x21);
			}

		}

		/// <summary>
		/// 0x21ファイルリストの要求キャンセル
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x21_CancelCommand(Object param)
		{
			// wkcom is set only by the 0x21 request or a recording start.
			wkcom.ComStop();

		}

		/// <summary>
		/// パソコンのファイル一覧にデータを表示する
		/// </summary>
		/// <param name="param"></param>
		private void FileListCommand(Object param)
		{
			string pathName = Properties.Resources.SaveFile_FenteVia;

			if (_communicateDM.comInfo.serialNum != 0)
			{
				//server=送信でなく受信の時コマンドの中にシリアルがないので・・・
				pathName =
					Properties.Resources.SaveFile_FenteVia + "\\" +
					String.Format("{0:X}", _communicateDM.comInfo.serialNum);
			}
			// "/n," is passed to Explorer ahead of the folder resolved by GetMyDocumentFolder from
			// the DefSaveFileFolder setting.
			string pathHead = "/n, " + MyCommonUty.GetMyDocumentFolder(Properties.Settings.Default.DefSaveFileFolder);
			Process.Start("EXPLORER.exe", pathHead);
		}

		/// <summary>
		/// 詳細機能を設定するダイアログを表示する
		/// </summary>
		/// <param name="param"></param>
		private void GetDataDetailSettingsCommand(Object param)
		{
			// ShowDialog blocks until the dialog closes.
			Window detailWin = new GetData_DetailSettingsView();
			detailWin.ShowDialog();
		}

		/// <summary>
		/// 0x31送信
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x31_Send(Object param)
		{
			ImpComRecStartSend(0, param);
		}

		/// <summary>
		/// 計測開始ボタン　'0x31'、'0x54'と'0xf2'の共通メソッド
		/// </summary>
		private void ImpComRecStartSend(int idFlag, Object param)
		{
			// isValid turns true only if no settings changed or the user accepts the change
			// warning. defRecStartFlag goes false when the warning was accepted and
			// ValidRecStartMes has already run. Then idFlag 0 sends 0x31 and 2 sends 0xf2 through
			// ComStart_RecStart, and 1 sends 0x54 through ComStart_0x54. Other values send
			// nothing.
			bool? isValid = false;
			bool defRecStartFlag = true;

			// Short-circuit order: with no recording channel, IsEndTriggerCheck and its message
			// are skipped, so at most one of the two warnings appears.
			if (IsChCheck() && IsEndTriggerCheck())
			{
				//計測開始を実行するとき、保持しているデータが変更されている場合は警告する。
				String wmes = CreateRecStartWarnMessage(idFlag);
				// An empty string means neither the warning nor the scale settings were changed.
				if (wmes.Length > 0)
				{
					// No is the default answer. Answering No leaves isValid false, so nothing is
					// sent.
					MessageBoxResult res = MessageBox.Show(wmes, Properties.Messages.MsgTitle, MessageBoxButton.YesNo, MessageBoxImage.Information, MessageBoxResult.No);
					if (res == MessageBoxResult.Yes)
					{
						bool? wBool;

						wBool = false;
						// Passing false, not null, suppresses ValidRecStartMes's information box.
						// That method acts only while the warning sub-tab is selected; on any
						// other sub-tab this call changes nothing.
						ValidRecStartMes(wBool);
						isValid = true;
						defRecStartFlag = false;
					}
				}
				else
				{
					isValid = true;
				}

				// isValid only holds true or false here, so this tests whether the warning was
				// absent or accepted.
				if (isValid.HasValue ? (bool)isValid : true)
				{
					// While the confirmation is switched on, a recording start (0x31, 0xf2) goes on
					// only when the user answers Yes.
					if (idFlag != 1 && Properties.Settings.Default.ConfirmRecStartFlag && new RecSartConfirm().ShowDialog() != true)
					{
						return;
					}
					// Replacing wkcom lets the cancel command reach this recording start.
					wkcom = new Communicate((CommunicateDataModel)(param));

					if (idFlag == 0)
					{
						wkcom.ComStart_RecStart(Properties.Settings.Default.ComID_0x31, defRecStartFlag);
					}
					else if (idFlag == 1)
					{
						wkcom.ComStart_0x54(Properties.Settings.Default.ComID_0x54, defRecStartFlag);
					}
					else if (idFlag == 2)
					{
						wkcom.ComStart_RecStart(Properties.Settings.Default.ComID_0xf2, defRecStartFlag);
					}
				}
			}
		}

		/// <summary>
		/// 計測開始時のチェック時の警告メッセージを作成する。
		/// </summary>
		/// <param name="idFlag"></param>
		/// <returns></returns>
		private String CreateRecStartWarnMessage(int idFlag)
		{
			// Builds the names of changed tables in brackets. For example, with only the scale
			// table changed, ret is "[" + ScaleandUnitSettings + "]" and is formatted into the
			// message. idFlag 0 uses SettingsView_Changed, and any other value uses the 0x54
			// variant.
			String ret = String.Empty;

			String warnCh = String.Empty;
			String scaCh = String.Empty;

			//計測開始を実行するとき、保持しているデータが変更されている場合は警告する。
			if (Table1CntVM.WarnSettingsTable.IsDataChanged_Warn)
			{
				warnCh = "[" + Properties.Resources.WarningSettings + "]";
			}

			if (Table1CntVM.IsDataChanged_Scale)
			{
				scaCh = "[" + Properties.Resources.ScaleandUnitSettings + "]";
			}

			ret += warnCh;
			ret += scaCh;

			String fillerMsg = idFlag == 0 ?
				Properties.Messages.SettingsView_Changed : Properties.Messages.SettingsView_Changed_0x54;

			// Returns an empty string when nothing changed, which the caller treats as no warning.
			return ret.Length > 0 ? String.Format(fillerMsg, ret) : String.Empty;

		}

		/// <summary>
		/// CH1～CH4の設定をチェックし、少なくともどれか1つは記録すように選択されていることを確認し、設定に問題があるかを返します。
		/// </summary>
		/// <returns></returns>
		private bool IsChCheck()
		{
			// True if any entry in ChSettingsTable has recording ON. An empty table gives false
			// and shows the no-channel warning.
			bool ret = false;
			foreach (ChSettingsInfoViewModel aCh in Table1CntVM.ChSettingsTable)
			{
				if (aCh.RecChFlagEnum == RecCommonFlagEnum.ON)
				{
					ret = true;
				}
			}

			if (!ret)
			{
				MessageBox.Show(Properties.Messages.NoRecChannel, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);

			}
			return ret;
		}

		/// <summary>
		/// Passes at once when the end trigger is off. When it is on, the trigger channel must be a
		/// recording channel: index i matches Ch(i+1) for the first four entries. For example,
		/// trigger Ch2 with entry 1 off gives false and shows the message.
		/// </summary>
		private bool IsEndTriggerCheck()
		{
			bool ret = false;

			if (Table1CntVM.RecEndTriggerFlagEnum == RecCommonFlagEnum.ON)
			{
				for (int i = 0; i < Table1CntVM.ChSettingsTable.Count; i++)
				{
					if (Table1CntVM.ChSettingsTable[i].RecChFlagEnum == RecCommonFlagEnum.ON)
					{
						if ((i == 0 && Table1CntVM.RecEndTriggerChEnum == RecEndTriggerChEnum.Ch1 ||
							(i == 1 && Table1CntVM.RecEndTriggerChEnum == RecEndTriggerChEnum.Ch2) ||
							(i == 2 && Table1CntVM.RecEndTriggerChEnum == RecEndTriggerChEnum.Ch3) ||
							(i == 3 && Table1CntVM.RecEndTriggerChEnum == RecEndTriggerChEnum.Ch4)))
						{
							ret = true;
						}
					}
				}

				if (!ret)
				{
					MessageBox.Show(Properties.Messages.EndTriggerChSet_Error_Mes, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
				}
			}
			else
			{
				ret = true;
			}

			return ret;
		}

		/// <summary>
		/// 0x32送信
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x32_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0x32);
		}

		/// <summary>
		/// 0x32送信アジャスト
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x32_A_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0x32_A);
		}

		/// <summary>
		/// 0x33送信
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x33_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0x33);
		}

		/// <summary>
		/// 0x35送信オートサーチ
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x35_Send_AutoSearch(Object param)
		{
			// ComFlagID CHILD marks an auto search, and MAIN or BATCH mark a body read. The flag
			// must be set before ComStart, which reads it through _communicateDM.
			_communicateDM.AllBodyInfoVM.ComFlagID = ComBodyInfoView.ComBodyEditTypeEnum.CHILD;
			// Uses _communicateDM directly, so the bound parameter has no effect on what is sent.
			Communicate com = new Communicate(_communicateDM);
			com.ComStart(Properties.Settings.Default.ComID_0x35);
		}

		/// <summary>
		/// 0x35送信本体取得
		/// </summary>
		/// <param name="param"></param>
		public void Command_0x35_Send_GetBodySettings(Object param)
		{
			//本体情報通信送信確認画面でパスワードの指定有無でコマンドを変更
			_communicateDM.AllBodyInfoVM.ComFlagID = param != null ? ComBodyInfoView.ComBodyEditTypeEnum.MAIN : ComBodyInfoView.ComBodyEditTypeEnum.BATCH;
			Communicate com = new Communicate(_communicateDM);
			com.ComStart(Properties.Settings.Default.ComID_0x35);
		}

		/// <summary>
		/// 0x36送信
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x36_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0x36);
		}

		/// <summary>
		/// 0x54送信
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x54_a_Send(Object param)
		{
			// The error box appears when validation fails or when ComStart returns false.
			bool sendCommandFlag = false;

			if (IsScaleValidate())
			{
				Communicate com = new Communicate(_communicateDM);

				if (com.ComStart(Properties.Settings.Default.ComID_0x54_A))
				{
					sendCommandFlag = true;
					// Clearing this flag stops the scale table from being listed in the
					// recording-start change warning.
					Table1CntVM.IsDataChanged_Scale = false;
				}
			}

			if (!sendCommandFlag)
			{
				MessageBox.Show(Properties.Messages.ScaleEquation_SetErorr_Mes, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK);
			}
		}

		/// <summary>
		/// Stops at the first entry that either has scaling ON with an invalid equation or fails
		/// CheckEquationString regardless of its flag. An empty collection gives true.
		/// </summary>
		private bool IsScaleValidate()
		{
			bool ret = true;

			foreach (ScaleSettingsViewModel aVm in Table1CntVM.ScaleAllSettingsVM.ScaleAllInfoVM)
			{
				if ((aVm.ChgScaleSettingsVM.ValidateScaleEquation == false && aVm.ChgScaleSettingsVM.RecScaleSetFlagEnum == RecCommonFlagEnum.ON)
					|| aVm.ChgScaleSettingsVM.CheckEquationString() == false)
				{
					ret = false;
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// 0x54送信
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x54_Send(Object param)
		{
			ImpComRecStartSend(1, param);
		}

		/// <summary>
		/// 0x55送信
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x55_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0x55);
		}

		/// <summary>
		/// 0x68選択されたファイルの削除
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x68_Send(Object param)
		{
			//保持していないデータの番号に対して削除処理をかけようとすると
			//不正のデータを返されるのでチェック

			MyObservableCollection<SaveDataListModel> tblMdls =
				_communicateDM.AllSaveDataListVM[_communicateDM.comInfo.slaveNum].SaveDataLists;

			// Order matters: the number check, then the confirmation listing checked numbers, then
			// the selection check. With nothing checked, no confirmation is shown and the
			// selection warning appears instead.
			if (CanDelNumber())
			{
				if (MakeConfirm_DelData(tblMdls))
				{
					if (_communicateDM.AllSaveDataListVM[_communicateDM.comInfo.slaveNum].IsSelectSaveList())
					{
						// The cast parameter, not _communicateDM, is what the Communicate is built
						// over.
						Communicate com = new Communicate((CommunicateDataModel)param);
						com.ComStart(Properties.Settings.Default.ComID_0x68);
					}
					else
					{
						MessageBox.Show(Properties.Messages.Select_DelList, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
					}
				}
			}

		}

		/// <summary>
		/// Returns false only when Cancel is chosen; Cancel is the default button.
		/// </summary>
		private bool MakeConfirm_DelEachData()
		{
			MessageBoxResult result = MessageBox.Show(Properties.Messages.DelEachDataConfirm, Properties.Messages.MsgTitle, MessageBoxButton.OKCancel, MessageBoxImage.Information, MessageBoxResult.Cancel);
			if (result == MessageBoxResult.Cancel)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Collects checked SaveDataNumbers into a comma list and drops the trailing comma. For
		/// example, checked 3 and 5 give Number + "3,5". If nothing was added, no dialog appears
		/// and the result is true.
		/// </summary>
		private bool MakeConfirm_DelData(MyObservableCollection<SaveDataListModel> mdls)
		{
			bool ret = true;
			String str = Properties.Resources.Number;
			foreach (SaveDataListModel wMdl in mdls)
			{
				if (wMdl.ChkFlag == RecCommonFlagEnum.ON)
				{
					if (wMdl.SaveDataNumber == 0)
					{
						// A checked entry numbered 0 ends the scan, so checked entries after it
						// are not listed.
						break;
					}
					str += wMdl.SaveDataNumber.ToString() + ",";
				}
			}

			if (str != Properties.Resources.Number)
			{
				str = str.Remove(str.Length - 1, 1);
				String wMes =
					String.Format(Properties.Messages.DelDataConfirm, str) +
					"\n\n" +
					Properties.Messages.DelEachDataConfirm;

				MessageBoxResult result =
					MessageBox.Show(wMes, Properties.Messages.MsgTitle, MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.Cancel);

				if (result == MessageBoxResult.Cancel)
				{
					ret = false;
				}
			}

			return ret;
		}

		/// <summary>
		/// Only the last entry is inspected. It blocks deletion when its number is 0, IsStopCrtData
		/// is false and it is checked. An empty list passes.
		/// </summary>
		private bool CanDelNumber()
		{
			bool ret = true;
			//保持していないデータの番号に対して削除処理をかけようとすると
			//不正のデータを返されるのでチェック
			MyObservableCollection<SaveDataListModel> tblMdls =
				_communicateDM.AllSaveDataListVM[_communicateDM.comInfo.slaveNum].SaveDataLists;

			if (tblMdls.Count > 0)
			{
				if (tblMdls[tblMdls.Count - 1].SaveDataNumber == 0 &&
					tblMdls[tblMdls.Count - 1].IsStopCrtData() == false &&
					tblMdls[tblMdls.Count - 1].ChkFlag == RecCommonFlagEnum.ON)
				{
					MessageBox.Show(Properties.Messages.CanNotDelData, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
					ret = false;
				}
			}

			return ret;
		}

		/// <summary>
		/// 0x68全て削除
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x68_A_Send(Object param)
		{
			// The list for the current slave is picked by comInfo.slaveNum.
			MyObservableCollection<SaveDataListModel> aVm =
				_communicateDM.AllSaveDataListVM[_communicateDM.comInfo.slaveNum].SaveDataLists;

			// More than one entry is required. A single entry where IsStopCrtData is true shows
			// CanNotAllDelData, and any other case, including an empty list, shows CanNotDelData.
			if (aVm.Count > 1)
			{
				if (MakeConfirm_DelData())
				{
					Communicate com = new Communicate((CommunicateDataModel)(param));
					com.ComStart(Properties.Settings.Default.ComID_0x68_A);
				}
			}
			else
			{
				String str = "";
				if ((aVm.Count > 0 && aVm[aVm.Count - 1].IsStopCrtData()))
				{
					str = Properties.Messages.CanNotAllDelData;
				}
				else
				{
					str = Properties.Messages.CanNotDelData;
				}

				MessageBox.Show(str, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
			}
		}

		/// <summary>
		/// Overload without a list: a plain delete-all confirmation that returns false on Cancel,
		/// the default button.
		/// </summary>
		private bool MakeConfirm_DelData()
		{
			bool ret = true;
			MessageBoxResult result =
									MessageBox.Show(Properties.Messages.DelAllDataConfirm, Properties.Messages.MsgTitle, MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.Cancel);
			if (result == MessageBoxResult.Cancel)
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// 0x69 パスワードを変更する
		/// </summary>
		/// <param name="param"></param>
		private void Command_0x69_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0x69);
		}

		/// <summary>
		/// アジャストのコマンドを送信する
		/// </summary>
		/// <param name="param"></param>
		private void Command_Adjustment_Send(Object param)
		{
			MessageBox.Show("アジャストメントのコマンドを送信");
		}

		/// <summary>
		/// 0xc2 本体を検索
		/// </summary>
		private void Command_0xc2_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0xc2);
		}

		/// <summary>
		/// 0xc4 本体情報リセット
		/// </summary>
		private void Command_0xc4_Send(Object param)
		{
			MessageBoxResult result =
									MessageBox.Show(Properties.Messages.Reset_Body_Confirm, Properties.Messages.MsgTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning, MessageBoxResult.No);
			if (result == MessageBoxResult.Yes)
			{
				// Built over _communicateDM, so the bound parameter is not used here.
				Communicate com = new Communicate(_communicateDM);
				com.ComStart(Properties.Settings.Default.ComID_0xc4);
			}
		}

		/// <summary>
		/// 0xd0 ネットワークの設定・構成取得(TV用)
		/// </summary>
		/// <param name="param"></param>
		private void Command_0xd0_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0xd0);
		}

		/// <summary>
		/// 0xf0 連結ユニット情報取得(TC用)
		/// </summary>
		/// <param name="param"></param>
		private void Command_0xf0_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0xf0);
		}

		/// <summary>
		/// 0xf1 連結コマンド(TC用)
		/// </summary>
		/// <param name="param"></param>
		private void Command_0xf1_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0xf1);
		}

		/// <summary>
		/// 0xf2 開始コマンド(TC用)
		/// </summary>
		/// <param name="param"></param>
		private void Command_0xf2_Send(Object param)
		{
			// Recording start with idFlag 2, which sends ComID_0xf2 through ComStart_RecStart.
			ImpComRecStartSend(2, param);
		}

		/// <summary>
		/// 0xf3 クロック，計測，連続モード（始動要因）設定コマンド(TC用)
		/// </summary>
		/// <param name="param"></param>
		private void Command_0xf3_Send(Object param)
		{
			Communicate com = new Communicate((CommunicateDataModel)(param));
			com.ComStart(Properties.Settings.Default.ComID_0xf3);
		}

		/// <summary>
		/// 計測開始設定データが変化した時の処理を行う。
		/// </summary>
		/// <param name="param"></param>
		private void ValidRecStartMes(Object param)
		{
			// This runs only while the warning sub-tab is selected. A null parameter
			// means a direct call, which shows the information box.
			if (_selectTabIndex_recStart == (int)MainWindowViewRecStartTabEnum.WarningSettings)
			{
				if (param == null)
				{
					MessageBox.Show(Properties.Messages.Valid_After_RecStart, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Information);
				}

				//リセット警告の。色をリセットする。
				MyUty.ChangeHWAdjustWarnJudgeData(_mainModel._td0482Data);
				// Sets the time-unit display of the first ChCount warn judge blocks. ChCount must
				// not exceed the length of that array.
				for (int i = 0; i < Properties.Settings.Default.ChCount; i++)
				{
					OneWarnJudgeBlockList warnJudge = _mainModel._td0482Data.warnJudgeBlockList.array[i];
					warnJudge.warnJudgeTimeUnitBlock.dispData = Properties.Resources.TimeMiliSec;
				}

				// After the reset, the current data becomes the base that later change checks and
				// the emulator file use.
				_mainModel._td0482Data_Base = _mainModel._td0482Data;

				// With this flag cleared, the warning table no longer appears in
				// CreateRecStartWarnMessage.
				Table1CntVM.WarnSettingsTable.IsDataChanged_Warn = false;

				//エミュレータ用データファイルの初期化
				EmulatorModel em = new EmulatorModel();
				// Writes dummy 0x31 data from the new base for the emulator.
				em.SetDummyCom0x31(_mainModel._td0482Data_Base);
			}
		}

		/// <summary>
		/// アプリケーションを終了する
		/// </summary>
		private void ExitApp()
		{
			OnRequestClose();
		}

		/// <summary>
		/// 画面を閉じる
		/// </summary>
		private void OnRequestClose()
		{
			// Copies the event to a local before the null test, so the handler invoked is the one
			// that was checked.
			EventHandler handler = this.RequestClose;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// バージョン情報を表示
		/// </summary>
		private void DispVersionMenu()
		{
			// ShowDialog blocks until the version window closes.
			VersionInfo ver = new VersionInfo();
			ver.ShowDialog();
		}

		/// <summary>
		/// ヘルプを表示する
		/// </summary>
		private void DispHelpMenu()
		{
			// Passing null as the page shows the help file without a specific topic.
			String data = MyUty.GetHelpPath(Properties.Resources.MCR4VforWin_chm);
			MyUty.ShowHelp(data, null);
		}

		/// <summary>
		/// 接続ヘルプを表示する
		/// </summary>
		private void DispConnectHelpMenu()
		{
			String data = MyUty.GetHelpPath(Properties.Resources.Driver_chm);
			MyUty.ShowHelp(data, null);
		}

		/// <summary>
		/// ユーザ登録ページを表示する
		/// </summary>
		private void DispUserRegMenu()
		{
			// Opens the registration page in the default browser through the shell.
			System.Diagnostics.Process.Start("http://www.vendor.example/support/customer/");
		}

		/// <summary>
		/// Tabの種類に応じたヘルプを表示する
		/// </summary>
		/// <param name="param"></param>
		private void StartHelp(Object param)
		{
			// The unbox requires param to be a boxed int; the page below is picked from TabIndex.
			int nowTabIdx = (int)param;

			String srcHtml = "";
			// Values 1 and 6 open the same page. A value outside 0 to 6 leaves srcHtml empty.
			switch (TabIndex)
			{
				case 0:
					srcHtml = "/html/030_menu/010_communication/010_download.html";
					break;
				case 1:
					srcHtml = "/html/030_menu/010_communication/020_rec_start.html";
					break;
				case 2:
					srcHtml = "/html/030_menu/010_communication/030_warning.html";
					break;
				case 3:
					srcHtml = "/html/030_menu/010_communication/040_scale_conversion.html";
					break;
				case 4:
					srcHtml = "/html/030_menu/010_communication/050_device_info.html";
					break;
				case 5:
					srcHtml = "/html/030_menu/010_communication/060_clock_settings.html";
					break;
				case 6:
					srcHtml = "/html/030_menu/010_communication/020_rec_start.html";
					break;
			}

			String data = MyUty.GetHelpPath(Properties.Resources.MCR4VforWin_chm);
			MyUty.ShowHelp(data, srcHtml);

		}

		/// <summary>
		/// 自動起動を行うかのフラグにセットする
		/// </summary>
		private void AutoStart()
		{
			// Stores true only when the flag is ON, then adds or removes the shortcut to match and
			// reports completion.
			Properties.Settings.Default.AutoStart = _autoStartFlag == RecCommonFlagEnum.ON;
			MyCommonUty.CreateAutoStartShortcut(Properties.Settings.Default.AutoStart);
			MessageBox.Show(Properties.Messages.End_Settings_Mes, Properties.Messages.MsgTitle, MessageBoxButton.OK, MessageBoxImage.Information);
		}

		/// <summary>
		/// 表示する部分のViewModelを返す
		/// </summary>
		/// <returns></returns>
		private List<CommandViewModel> CreateCommands_DownloadData()
		{
			return new List<CommandViewModel>
			{
				new CommandViewModel(
					Properties.Resources.DownloadData,
					new RelayCommand(param => this.ShowDownloadDataTab())
				)
			};
		}

		/// <summary>
		/// ダウンロード設定画面を表示する
		/// </summary>
		private void ShowDownloadDataTab()
		{
			// All flags are cleared first so that each flag setter runs SetBtnContVisibility. The
			// group flag, then its sub-index, then the main index are set in that order, so the
			// main-index setter sees the final flags.
			SetAllHiddenFlag();
			DownloadDataTab_ValidFlag = true;

			SelectTabIndex_Download = (int)MainWindowViewDownloadDataTabEnum.DownloadData;
			SelectMainTabIndex = (int)MainWindowViewShowTabEnum.DownloadDataTab;
		}

		/// <summary>
		/// ダウンロードのタブを表示する。ToolbarからのCommandが不要な場合用。
		/// </summary>
		public void Pb_ShowDownloadDataTab()
		{
			// Public entry for callers that need the download tab without going through a command.
			ShowDownloadDataTab();
		}

		/// <summary>
		/// 表示する部分のViewModelを返す
		/// </summary>
		/// <returns></returns>
		private List<CommandViewModel> CreateCommands()
		{
			return new List<CommandViewModel>
			{
				new CommandViewModel(
					Properties.Resources.RecStartSettings,
					new RelayCommand(param => this.ShowRecStartTab())
				),
				new CommandViewModel(
					Properties.Resources.WarningSettings,
					new RelayCommand(param => this.ShowWarningSettingsTab())
				),
				new CommandViewModel(
					Properties.Resources.ScaleandUnitSettings,
					new RelayCommand(param => this.ShowScaleandUnitSettingsTab())
				)
			};
		}

		/// <summary>
		/// 開始設定（共通）画面を表示する
		/// </summary>
		private void ShowRecStartTab()
		{
			// RecStartTab_ValidFlag must be true before the sub-index is set, because that setter
			// stores -1 while the flag is false.
			SetAllHiddenFlag();
			RecStartTab_ValidFlag = true;
			SelectTabIndex_RecStart = (int)MainWindowViewRecStartTabEnum.RecStart;
			SelectMainTabIndex = (int)MainWindowViewShowTabEnum.RecStartTab;
		}

		/// <summary>
		/// 警告設定画面を表示する
		/// </summary>
		private void ShowWarningSettingsTab()
		{
			// Same sequence as ShowRecStartTab, but it selects the warning sub-tab, which
			// ValidRecStartMes requires.
			SetAllHiddenFlag();
			RecStartTab_ValidFlag = true;
			SelectTabIndex_RecStart = (int)MainWindowViewRecStartTabEnum.WarningSettings;
			SelectMainTabIndex = (int)MainWindowViewShowTabEnum.RecStartTab;
		}

		/// <summary>
		/// スケール設定画面を表示する
		/// </summary>
		private void ShowScaleandUnitSettingsTab()
		{
			SetAllHiddenFlag();
			RecStartTab_ValidFlag = true;
			SelectTabIndex_RecStart = (int)MainWindowViewRecStartTabEnum.ScaleandUnitSettings;
			SelectMainTabIndex = (int)MainWindowViewShowTabEnum.RecStartTab;
		}

		/// <summary>
		/// 表示する部分のViewModelを返す
		/// </summary>
		/// <returns></returns>
		private List<CommandViewModel> CreateCommands_TC()
		{
			return new List<CommandViewModel>
			{
				new CommandViewModel(
					Properties.Resources.RecStartSettings,
					new RelayCommand(param => this.ShowRecStartTCTab())
				)
			};
		}
		/// <summary>
		/// 開始設定（共通）画面を表示する(TC用)
		/// </summary>
		private void ShowRecStartTCTab()
		{
			// SelectTabIndex_RecStart_TC is gated on RecStartTCTab_ValidFlag, so the flag is set
			// first.
			SetAllHiddenFlag();
			RecStartTCTab_ValidFlag = true;
			SelectTabIndex_RecStart_TC = (int)MainWindowViewRecStartTCTabEnum.RecStartTC;
			SelectMainTabIndex = (int)MainWindowViewShowTabEnum.RecStartTCTab;
		}

		/// <summary>
		/// アジャストメント設定画面を表示する(TC用)
		/// </summary>
		private void ShowAdjustmentTCTab()
		{
			// Same group as ShowRecStartTCTab, but it selects the adjustment sub-tab.
			SetAllHiddenFlag();
			RecStartTCTab_ValidFlag = true;
			SelectTabIndex_RecStart_TC = (int)MainWindowViewRecStartTCTabEnum.AdjustmentTC;
			SelectMainTabIndex = (int)MainWindowViewShowTabEnum.RecStartTCTab;
		}

		/// <summary>
		/// 表示する部分のViewModelを返す
		/// </summary>
		/// <returns></returns>
		private List<CommandViewModel> CreateCommands_BodySettings()
		{
			return new List<CommandViewModel>
			{
				new CommandViewModel(
					Properties.Resources.ComportandBodySettingsInfo,
					new RelayCommand(param => this.ShowBodySettingsTab())
				),
				new CommandViewModel(
					Properties.Resources.SetTime,
					new RelayCommand(param => this.ShowSetTimeTab())
				)

			};
		}

		/// <summary>
		/// 本体情報設定画面を表示する
		/// </summary>
		private void ShowBodySettingsTab()
		{
			// The body flag is set before the sub-index so the gated setter keeps the value.
			SetAllHiddenFlag();
			BodySettingsTab_ValidFlag = true;
			SelectTabIndex_BodyInfo = (int)MainWindowViewBodySettingsTabEnum.BodySettings;
			SelectMainTabIndex = (int)MainWindowViewShowTabEnum.BodySettingsTab;
		}

		/// <summary>
		/// 時刻設定画面を表示する
		/// </summary>
		private void ShowSetTimeTab()
		{
			// Sets both the body settings and time setting flags, so the time page is shown inside
			// the body settings group.
			SetAllHiddenFlag();
			BodySettingsTab_ValidFlag = true;
			SetTimeTab_ValidFlag = true;
			SelectTabIndex_BodyInfo = (int)MainWindowViewBodySettingsTabEnum.SetTimeSettings;
			SelectMainTabIndex = (int)MainWindowViewShowTabEnum.BodySettingsTab;
		}

		/// <summary>
		/// Table1画面をクリアする
		/// </summary>
		public void InitTableInfo()
		{
			// Sends 0x20_B over _communicateDM.
			Command_0x20_B_Send(_communicateDM);
		}

		/// <summary>
		/// 本体情報の画面の初期化
		/// </summary>
		public void InitBodyInfo()
		{
			// Passing null to SetToControl is how the body information view is cleared.
			AllBodyInfoVM.BodyInfoVM.SetToControl(null);
		}

		/// <summary>
		/// ダウンロードファイルリスト用画面を表示しない
		/// </summary>
		public void CloseDlFileListWindow()
		{
			// dispFlag is cleared before Close, and the reference is nulled afterwards, so a
			// repeat call does nothing.
			if (_communicateDM != null &&
				_communicateDM.DlFileListWindow != null)
			{
				_communicateDM.DlFileListWindow.dispFlag = false;
				_communicateDM.DlFileListWindow.Close();
				_communicateDM.DlFileListWindow = null;
			}
		}

		/// <summary>
		/// タブの画面（ターミナルに固有な画面,Model）を再作成する
		/// </summary>
		private void CreateViewModel()
		{
			// _mainModel comes first because _td0482Data from it is handed to the settings table,
			// Table1ViewModel and CommunicateDataModel.
			_mainModel = new MainWindowModel();

			_settingsTableVM = new SettingsTableViewModel(_mainModel._td0482Data);

			_settimeVM = new SetTimeViewModel(new SetTimeModel());

			_allsaveDataListVM = new AllSaveDataListViewModel();

			// Adds one save list per possible slave. The deletion commands index this collection
			// by comInfo.slaveNum, which must stay below MaxSlaveConnectCount.
			for (int i = 0; i < Properties.Settings.Default.MaxSlaveConnectCount; i++)
			{
				_allsaveDataListVM.Add(new SaveDataListViewModel());
			}

			// A separate new instance, not one of the per-slave lists added above.
			_selectSaveDataListVM = new SaveDataListViewModel();

			_allBodyInfoVM = new AllBodyInfoViewModel();

			_table1VM = new Table1ViewModel(_mainModel._td0482Data);

			_communicateDM = new CommunicateDataModel(_mainModel._td0482Data);

			// Receives this view model, so it is created after the fields it may read are set.
			_allCOMBodyListVM = new AllCOMBodyListViewModel(this);

			//デフォルトの処理はここで初期化する

			InitViewModel();
		}

		/// <summary>
		///　ViewModelの初期化をする
		/// </summary>
		private void InitViewModel()
		{
			// Backing fields are set directly so the MenuVisibleState setter does not write the
			// setting back and no change is raised.
			_menuVisibleState = Properties.Settings.Default.MenuVisibleState;
			_menuWidth = ((_menuVisibleState == true)) ? Properties.Settings.Default.MenuWidth : 0;

			// Goes through the setter. SetBtnContVisibility then finds RecStartTab_ValidFlag false
			// and sets SelectTabIndex_RecStart to -1.
			DownloadDataTab_ValidFlag = true;

			#region CommunicateDataModel設定

			/*
			 * 通信で使用するCommunicateModelのデータを設定する。
			 */
			_communicateDM.MainWindowVM = this;
			// These properties return the backing fields created in CreateViewModel, so
			// InitViewModel must run after them.
			_communicateDM.AllSaveDataListVM = AllSaveDataListVM;
			_communicateDM.SelectSaveDataListVM = SelectSaveDataListVM;
			_communicateDM.AllCOMBodyListVM = AllCOMBodyListVM;
			_communicateDM.AllBodyInfoVM = AllBodyInfoVM;
			_communicateDM.SetTimeVM = SetTimeVM;

			#endregion

		}

		/// <summary>
		/// UnitItemLCD.txtの初期化 存在チェック、なければ作成
		/// </summary>
		/// <param name="fname">"UnitItemLCD.txt"の文字列を入力</param>
		private bool InitCopyUnitFile(String fname)
		{
			// Copies the file from the executable's directory into FileData.mySaveFolder only when
			// it is missing there, so an existing copy is left as it is. Any exception from the
			// copy gives false.
			bool ret = true;

			String targetDir = "";
			// The directory comes from the first module of the executing assembly.
			targetDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			String wTarget = targetDir + "\\" + fname;
			String wPath = FileData.mySaveFolder + "\\" + fname;

			if (File.Exists(wPath) == false)
			{
				try
				{
					File.Copy(wTarget, wPath, true);
				}
				catch
				{
					ret = false;
				}
			}

			return ret;
		}

		/// <summary>
		/// 保持している押下ボタン
		/// </summary>
		/// <returns></returns>
		private bool SetBtnContVisibility()
		{
			// Checks the groups in order and resets only the index of the first group whose flag
			// is false. For example, with RecStartTab_ValidFlag false, the body and download
			// indices are left untouched on that call.
			if (RecStartTab_ValidFlag == false)
			{
				SelectTabIndex_RecStart = -1;
			}
			else if (BodySettingsTab_ValidFlag == false)
			{
				SelectTabIndex_BodyInfo = -1;
			}
			else if (DownloadDataTab_ValidFlag == false)
			{
				SelectTabIndex_Download = -1;
			}

			return false;
		}

		/// <summary>
		/// すべてのTabの表示をOFFにする
		/// </summary>
		private void SetAllHiddenFlag()
		{
			// Each assignment goes through its setter, which runs SetBtnContVisibility when the
			// value changes.
			DownloadDataTab_ValidFlag = false;
			RecStartTab_ValidFlag = false;
			RecStartTCTab_ValidFlag = false;
			SetTimeTab_ValidFlag = false;
			BodySettingsTab_ValidFlag = false;
		}

		/// <summary>
		/// 自動起動フラグの初期化
		/// </summary>
		private void InitAutoStartFlag()
		{
			// A true setting becomes enum value 1 and false becomes 0. Assigning through the
			// property raises AutoStartFlag for the bound view.
			AutoStartFlag = (RecCommonFlagEnum)((Properties.Settings.Default.AutoStart) ? 1 : 0);
			// The startup shortcut is brought in line with the stored setting at each
			// construction.
			IXDAZO.Helper.MyCommonUty.CreateAutoStartShortcut(Properties.Settings.Default.AutoStart);
		}

		#endregion

	}
}
