/*
 * Backs an editor for one channel's scale slope and offset. Its scale properties read and write
 * ChgScaleSettingsInfoModel, and most setters recompute the equation text on the parent
 * ScaleSettingsViewModel through RetScaleListEquationString. SetToControl must be called with an
 * IXDAZOData before stored values appear; it loads entry _chnum of recScaleBlockList into the text
 * properties. Validation runs through the explicit IDataErrorInfo indexer, which records results
 * for the six text properties and folds them into OnePropertiesValid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using IXDAZO.Model;
using System.Windows.Input;
using IXDAZO.Helper;
using IXDAZO.Func;

namespace IXDAZO.ViewModel
{
   class ChgScaleSettingsViewModel: ViewModelBase, IDataErrorInfo
   {
      /// <summary>
      /// Backing store for the scale, flag and equation-data properties; setters write it before
      /// any recompute or notification.
      /// </summary>
      public readonly ChgScaleSettingsInfoModel _chgScaleSettingsInfo;
      /// <summary>
      /// Parent view model whose EquationString is overwritten by setters here and by
      /// ImpValidProperties when a text property fails validation.
      /// </summary>
      private ScaleSettingsViewModel _scaleSettingsVM;

      /// <summary>
      /// Zero-based channel index, used directly as the recScaleBlockList array index and shown one
      /// higher, so 0 displays as "Ch.1".
      /// </summary>
      private int _chnum;
      /// <summary>
      /// Keyed by exactly the six text property names, each starting false. The first indexer call
      /// therefore drops OnePropertiesValid to false, and it returns to true only after all six
      /// have passed.
      /// </summary>
      private Dictionary<String, Boolean> validProperties;

      private IXDAZOData _tdData;
      private String _chNumStr;
       /// <summary>
       /// Holds the strings "1" up to MaxEffective_Number; the selected index is zero-based, so
       /// index 2 shows "3".
       /// </summary>
       private ArrayList _effectiveNumbers = new ArrayList();
       private int _selectedEffectiveNumber;

       private Boolean _onePropertiesValid = true;

      /// <summary>
      /// The equation text is pushed to the parent before _chnum is stored and before SetToControl
      /// loads data, so it reflects whatever the model held on entry.
      /// </summary>
      public ChgScaleSettingsViewModel(ChgScaleSettingsInfoModel chgScale_d, ScaleSettingsViewModel scale_vm, int chnum)
      {
         _chgScaleSettingsInfo = chgScale_d;
         _scaleSettingsVM = scale_vm;
         _scaleSettingsVM.EquationString = RetScaleListEquationString();

         _chnum = chnum;
         InitValidPropertyDic();
         InitEffectiveNumber();
      }

       public String ChNumStr
       {
           get { return _chNumStr; }
           set
           {
               if (_chNumStr == value)
                   return;
               _chNumStr = value;
               OnPropertyChanged("ChNumStr");
           }
       }

      public RecCommonFlagEnum RecScaleSetFlagEnum
      {
         get { return _chgScaleSettingsInfo.RecScaleSetFlagEnum;}
         set
         {
            if (_chgScaleSettingsInfo.RecScaleSetFlagEnum == value)
               return;
            _chgScaleSettingsInfo.RecScaleSetFlagEnum = value;
            _scaleSettingsVM.EquationString = RetScaleListEquationString();
            OnPropertyChanged("RecScaleSetFlagEnum");
         }
      }

      public RecCommonFlagEnum ScaleEquationFlagEnum
      {
         get { return _chgScaleSettingsInfo.ScaleEquationFlagEnum;}
         set
         {
            if (_chgScaleSettingsInfo.ScaleEquationFlagEnum == value)
               return;
            _chgScaleSettingsInfo.ScaleEquationFlagEnum = value;
            _scaleSettingsVM.EquationString = RetScaleListEquationString();
            OnPropertyChanged("ScaleEquationFlagEnum");
            // Raises change notifications for all six text properties so bindings reread them
            // after the flag switch.
            OnAllScalePropertyChanged();
         }
      }

      public String ScaleSlope
      {
         get { return _chgScaleSettingsInfo.ScaleSlope; }
         set
         {
            if (_chgScaleSettingsInfo.ScaleSlope == value)
               return;
            _chgScaleSettingsInfo.ScaleSlope = value;
            // When ScaleEquationFlagEnum is OFF and ScaleEquationData is set and validated, the
            // recompute writes ScaleEquationData.slope back into this property, replacing the
            // value just stored. The equality check at the top of this setter ends that nested
            // call once the value repeats.
            if (_chgScaleSettingsInfo.RecScaleSetFlagEnum == RecCommonFlagEnum.ON)
            {
               _scaleSettingsVM.EquationString = RetScaleListEquationString();
            }
            OnPropertyChanged("ScaleSlope");
         }
      }

      public String ScaleOffset
      {
         get { return _chgScaleSettingsInfo.ScaleOffset; }
         set
         {
            if (_chgScaleSettingsInfo.ScaleOffset == value)
               return;
            _chgScaleSettingsInfo.ScaleOffset = value;
            if (_chgScaleSettingsInfo.RecScaleSetFlagEnum == RecCommonFlagEnum.ON)
            {
               _scaleSettingsVM.EquationString = RetScaleListEquationString();
            }
            OnPropertyChanged("ScaleOffset");
         }
      }
      public String Scale_Pos_From_1
      {
         get { return _chgScaleSettingsInfo.Scale_Pos_From_1; }
         set
         {
            if (_chgScaleSettingsInfo.Scale_Pos_From_1 == value)
               return;
            _chgScaleSettingsInfo.Scale_Pos_From_1 = value;
            // Recomputes regardless of RecScaleSetFlagEnum, unlike ScaleSlope and ScaleOffset; the
            // other three position setters behave the same way.
            _scaleSettingsVM.EquationString = RetScaleListEquationString();
            OnPropertyChanged("Scale_Pos_From_1");
         }
      }
      public String Scale_Pos_To_1
      {
         get { return _chgScaleSettingsInfo.Scale_Pos_To_1; }
         set
         {
            if (_chgScaleSettingsInfo.Scale_Pos_To_1 == value)
               return;
            _chgScaleSettingsInfo.Scale_Pos_To_1 = value;
            _scaleSettingsVM.EquationString = RetScaleListEquationString();
            OnPropertyChanged("Scale_Pos_To_1");
         }
      }

      public String Scale_Pos_From_2
      {
         get { return _chgScaleSettingsInfo.Scale_Pos_From_2; }
         set
         {
            if (_chgScaleSettingsInfo.Scale_Pos_From_2 == value)
               return;
            _chgScaleSettingsInfo.Scale_Pos_From_2 = value;
            _scaleSettingsVM.EquationString = RetScaleListEquationString();
            OnPropertyChanged("Scale_Pos_From_2");
         }
      }
      public String Scale_Pos_To_2
      {
         get { return _chgScaleSettingsInfo.Scale_Pos_To_2; }
         set
         {
            if (_chgScaleSettingsInfo.Scale_Pos_To_2 == value)
               return;
            _chgScaleSettingsInfo.Scale_Pos_To_2 = value;
            _scaleSettingsVM.EquationString = RetScaleListEquationString();
            OnPropertyChanged("Scale_Pos_To_2");
         }
      }

       public ArrayList EffectiveNumbers
       {
           get { return _effectiveNumbers; }
           set
           {
               if (_effectiveNumbers != value)
               {
                   _effectiveNumbers = value;
               }
           }
       }
       public int SelectedEffectiveNumber
       {
           get { return _selectedEffectiveNumber; }
           set
           {
               if (_selectedEffectiveNumber != value)
               {
                   _selectedEffectiveNumber = value;
                   // The model stores a one-based count, so index 4 stores 5. Setting the current
                   // index again returns before this write and raises nothing.
                   _chgScaleSettingsInfo.EffectiveNum = value + 1;

               }
               else
               {
                   return;
               }
               OnPropertyChanged("SelectedEffectiveNumber");
           }

       }

       public Boolean ValidateScaleEquation
       {
           get { return _chgScaleSettingsInfo.ValidateScaleEquation; }
           set
           {
               if (_chgScaleSettingsInfo.ValidateScaleEquation == value)
                   return;
               _chgScaleSettingsInfo.ValidateScaleEquation = value;
               OnPropertyChanged("ValidateScaleEquation");
           }
       }

      /// <summary>
      /// Must run before anything uses _tdData. A null d, or a _chnum that is not a valid index,
      /// throws inside InitCntDataFromTdData after d has already been stored.
      /// </summary>
      public void SetToControl(IXDAZOData d)
      {
         _tdData = d;
         InitCntDataFromTdData();
      }

      public ScaleEquationData ScaleEquationData
      {
         get { return _chgScaleSettingsInfo.ScaleEquationData; }
         set
         {
            if (_chgScaleSettingsInfo.ScaleEquationData == value)
               return;
            _chgScaleSettingsInfo.ScaleEquationData = value;
            OnPropertyChanged("ScaleEquationData");
         }
      }

       private void InitEffectiveNumber()
       {
           // With MaxEffective_Number 5 the list is "1" to "5" and the index below is 4, storing
           // EffectiveNum 5. With 1 the index is 0, which equals the initial value, so the setter
           // returns early and EffectiveNum is not written.
           for (int i = 0; i < Properties.Settings.Default.MaxEffective_Number; i++)
           {
               _effectiveNumbers.Add((i + 1).ToString());
           }
           SelectedEffectiveNumber = Properties.Settings.Default.MaxEffective_Number -1;
       }

      private void InitValidPropertyDic()
      {
         validProperties = new Dictionary<string, bool>();
         validProperties.Add("ScaleSlope", false);
         validProperties.Add("ScaleOffset", false);
         validProperties.Add("Scale_Pos_From_1", false);
         validProperties.Add("Scale_Pos_To_1", false);
         validProperties.Add("Scale_Pos_From_2", false);
         validProperties.Add("Scale_Pos_To_2", false);
      }


      private void InitCntDataFromTdData()
      {
          OneRecScaleBlockList recScaleBlock = _tdData.recScaleBlockList.array[_chnum];
          ScaleEquationData = new ScaleEquationData(
              recScaleBlock.recScaleSlopeBlock.tableData,
              recScaleBlock.recScaleOffsetBlock.tableData,
              RecScaleSetFlagEnum);

         // Setting this ON first lets the slope and offset setters below keep their own text.
         // RetScaleListEquationString copies from ScaleEquationData only while this flag is OFF.
         ScaleEquationFlagEnum = RecCommonFlagEnum.ON;
         double slope = recScaleBlock.recScaleSlopeBlock.tableData;
         double offset = recScaleBlock.recScaleOffsetBlock.tableData;
         // Both exactly zero counts as no stored scale and gets the defaults slope 1 and offset 0.
         // One nonzero value, such as slope 0 with offset 5, takes the first branch and is shown
         // as stored.
         if (!(slope == 0 && offset == 0))
         {
             ScaleOffset = MyUty.MyDoubleToString(recScaleBlock.recScaleOffsetBlock.tableData, Properties.Settings.Default.MaxEffective_Number);
             ScaleSlope = MyUty.MyDoubleToString(recScaleBlock.recScaleSlopeBlock.tableData, Properties.Settings.Default.MaxEffective_Number);
             SelectedEffectiveNumber = recScaleBlock.efNumber - 1;
         }
         else
         {
             ScaleSlope = "1";
             ScaleOffset = "0";
             Scale_Pos_From_1 = "1";
             Scale_Pos_To_1 = "0";
             Scale_Pos_From_2 = "1";
             Scale_Pos_To_2 = "0";
             SelectedEffectiveNumber = Properties.Settings.Default.MaxEffective_Number - 1;
         }
         ChNumStr = "Ch." + (_chnum + 1);
      }

      public void OnAllScalePropertyChanged()
      {
         OnPropertyChanged("ScaleSlope");
         OnPropertyChanged("ScaleOffset");
         OnPropertyChanged("Scale_Pos_From_1");
         OnPropertyChanged("Scale_Pos_To_1");
         OnPropertyChanged("Scale_Pos_From_2");
         OnPropertyChanged("Scale_Pos_To_2");
      }

      public bool CheckEquationString()
      {
         // Recomputes the text instead of reading the parent's EquationString, so it can also
         // rewrite ScaleSlope and ScaleOffset the way RetScaleListEquationString does. Returns
         // false only when the result equals the error resource string.
         if (RetScaleListEquationString() != Properties.Resources.Error_EquationString)
         {
            return (true);
         }
         return (false);
      }
      /// <summary>
      /// Three cases. With ScaleEquationData set and validated, it formats the text slope and
      /// offset; it first copies them from ScaleEquationData when the equation flag is OFF and the
      /// set flag is ON, and it formats 1.0 and 0.0 when both flags are OFF. With validation failed
      /// and the set flag ON, it returns the error resource. Otherwise it formats 1.0 and 0.0.
      /// </summary>
      public String RetScaleListEquationString()
      {
          if (ScaleEquationData != null && ValidateScaleEquation)
         {
            RecCommonFlagEnum recCommonFlag = RecCommonFlagEnum.ON;
             if (ScaleEquationFlagEnum == RecCommonFlagEnum.OFF)
             {
                 if (RecScaleSetFlagEnum == RecCommonFlagEnum.ON)
                 {
                     ScaleSlope = MyUty.MyDoubleToString(ScaleEquationData.slope, Properties.Settings.Default.MaxEffective_Number);
                     ScaleOffset = MyUty.MyDoubleToString(ScaleEquationData.offset, Properties.Settings.Default.MaxEffective_Number);
                 }
                 else
                 {
                     // RetEquationString takes its flag by ref, so a local copy is passed and
                     // nothing it does to the flag reaches the model.
                     RecCommonFlagEnum recCommonFlags = RecScaleSetFlagEnum;
                     return (MyUty.RetEquationString("1.0", "0.0", ref recCommonFlags));
                 }
             }
             return (MyUty.RetEquationString(ScaleSlope, ScaleOffset, ref recCommonFlag));
         }
         else if ((RecScaleSetFlagEnum == RecCommonFlagEnum.ON) && ValidateScaleEquation == false)
         {
             return (Properties.Resources.Error_EquationString);
         }
         else 
         {
             RecCommonFlagEnum recCommonFlag2 = RecScaleSetFlagEnum;
             return (MyUty.RetEquationString("1.0", "0.0", ref recCommonFlag2));
         }
      }

       public Boolean OnePropertiesValid
       {
           get { return _onePropertiesValid; }
           set
           {
               if (_onePropertiesValid != value)
               {
                   _onePropertiesValid = value;
                   base.OnPropertyChanged("OnePropertiesValid");
               }
           }
       }

      string IDataErrorInfo.this[string propertyName]
      {
         get
         {
            string error = ((IDataErrorInfo)_chgScaleSettingsInfo)[propertyName];
            // Throws KeyNotFoundException for any property name that InitValidPropertyDic did not
            // add to the dictionary.
            validProperties[propertyName] = ImpValidProperties(ref error, propertyName);
            // Re-aggregates after every lookup; InvalidateRequerySuggested makes WPF commands
            // re-query their CanExecute state.
            ValidateProperties();
            CommandManager.InvalidateRequerySuggested();
            return error;
         }
      }

      public string Error
      {
         get { return null; }
      }

      /// <summary>
      /// Interface calls reach the explicit indexer above, not this one, so this indexer runs only
      /// through a ChgScaleSettingsViewModel reference and never updates validProperties.
      /// </summary>
      public string this[string columnName]
      {
         get
         {
            string error = ((IDataErrorInfo)_chgScaleSettingsInfo)[columnName];
            CommandManager.InvalidateRequerySuggested();
            return error;
         }
      }

      private void ValidateProperties()
      {
         foreach (bool item  in validProperties.Values)
         {
            if (item == false)
            {
               OnePropertiesValid = false;
               return;
            }
         }
         OnePropertiesValid = true;
      }

      /// <summary>
      /// Judges only the six text property names, which are valid when the model's error is null or
      /// empty; an invalid one also replaces the parent's equation text with the error resource.
      /// Any other name counts as valid.
      /// </summary>
      private bool ImpValidProperties(ref string error, string propertyName)
      {
         bool returnFlag = true;
         if (propertyName == "ScaleSlope" || propertyName == "ScaleOffset"
             || propertyName == "Scale_Pos_From_1" || propertyName == "Scale_Pos_To_1"
             || propertyName == "Scale_Pos_From_2" || propertyName == "Scale_Pos_To_2")
         {
            returnFlag = string.IsNullOrEmpty(error);
            if (!returnFlag)
            {
               _scaleSettingsVM.EquationString = Properties.Resources.Error_EquationString;
            }
         }
         return (returnFlag);
      }

   }
}
