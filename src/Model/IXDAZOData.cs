/*
 * Holds the device settings and status blocks as public fields, one object per block, plus a
 * 384-byte buffer. Three members fill it in different ways. The parameterless constructor gives
 * every field a new instance. The copying constructor also builds new instances but takes only the
 * unit list from its source. SetAllData replaces every field with the source's own values.
 * ChgScaleSettingsViewModel reads one channel entry of recScaleBlockList from such an object to
 * load slope, offset and efNumber.
 */
using IXDAZO.Func;
using IXDAZO.Helper;

namespace IXDAZO.Model
{
   /// <summary>
   /// Plain data holder with public mutable fields; besides its two constructors and SetAllData it
   /// has no logic.
   /// </summary>
   public class IXDAZOData
   {
      public RecStartTimeBlock recStartTimeBlock;
      public RecStartTimeUTCOffset recStartTimeUTCOffset;
      public RecStartTimeSummerTime recStartTimeSummerTime;
      public RecStartToTimeBlock recStartToTimeBlock;
      public RecIntervalBlock recIntervalBlock;
      public RecAvrIntervalBlock recAvrIntervalBlock;
      public RecStartKindBlock recStartKindBlock;
      public RecModeBlock recModeBlock;
      public RecChBlock recChBlock;
      public RecChFlagBlockList recChFlagBlockList;
      public BodyKindBlock bodyKindBlock;
      public RecVKindBlock_InstOrAvr recVKindBlock_InstOrAvr;
      public RecVKindBlock_Avr recVKindBlock_Avr;
      /// <summary>
      /// Field name and type name differ here: the declared type is RecVKindBlock_SyncOrASync, so a
      /// search by field name will not find the type.
      /// </summary>
      public RecVKindBlock_SyncOrASync recVKindBlock_Sync;
      public RecVKindBlock_MasterOrSlave recVKindBlock_MasterOrSlave;

      public RecPreheatBlock recPreheatBlock;
      public RecPreheatTimeBlock recPreheatTimeBlock;
      public RecEndTriggerBlock_Flag recEndTriggerBlock_Flag;
      public RecEndTriggerBlock_Ch recEndTriggerBlock_Ch;
      public RecEndTriggerBlock_Slope recEndTriggerBlock_Slope;
      public RecEndTriggerBlock_VoltLevel recEndTriggerBlock_VoltLevel;
      public RecEndTriggerBlock_VoltLevelIndex recEndTriggerBlock_VoltLevelIndex;
      public RecEndTriggerBlock_EndToTime recEndTriggerBlock_EndToTime;
      public RecEndTriggerBlock_EndToTimeUnitIndex recEndTriggerBlock_EndToTimeUnitIndex;

      public WarnJudgeBlockList warnJudgeBlockList;
      public RecFreqFilterBlock recFreqFilterBlock;
      public RecBluetoothSettingsBlock recBluetoothSettingsBlock;
      public RecAutoKeyLockBlock recAutoKeyLockBlock;
      public RecAutoKeyLockToTimeBlock recAutoKeyLockToTimeBlock;
      public RecKeyLockBlock recKeyLockBlock;
      public RecResolutionBlock recResolutionBlock;
      public StartDetailBlock startDetailBlock;

      public RecVRangeBlockList recVRangeBlockList;
      public RecTCTypeBlockList recTCTypeBlockList;
      /// <summary>
      /// ChgScaleSettingsViewModel indexes this list's array by zero-based channel number and reads
      /// recScaleSlopeBlock.tableData, recScaleOffsetBlock.tableData and efNumber; a slope and
      /// offset that are both zero are treated there as no stored scale.
      /// </summary>
      public RecScaleBlockList recScaleBlockList;
      /// <summary>
      /// The only field the copying constructor takes from its source, through the
      /// UnitItemList(UnitItemList) constructor rather than by assignment.
      /// </summary>
      public UnitItemList unitItemList;
      public ULimitWarnStartTimeBlock ulimitWarnStartTimeBlock;
      public LLimitWarnStartTimeBlock llimitWarnStartTimeBlock;
      public RecChNameBlockList recChNameBlockList;

      public DisplayLanguageBlock displayLanguageBlock;
      public LCDContrastBlock lcdContrastBlock;
      public BuzzerBlock buzzerBlock;
      public SerialNumberBlock serialNumberBlock;
      public BatteryLevelBlock batteryLevelBlock;
      public BatteryVoltBlock batteryVoltBlock;
      public MachineCodeBlock machineCodeBlock;
      public FirmVersionBlock firmVersionBlock;

      public SyncSlaveNumberBlock syncSlaveNumberBlock;
      public SyncMasterSerialNumberBlock syncMasterSerialNumberBlock;
      public SyncIDCodeBlock syncIDCodeBlock;

      public TriggerCountFromStartBlock triggerCountFromStartBlock;
      public LastRecTimeBlock lastRecTimeBlock;
      public RecvByteCountBlock recvByteCountBlock;
      public RecvAllByteCountBlock recvAllByteCountBlock;

      /// <summary>
      /// Fixed 384-byte buffer; no constructor touches it, so each instance keeps its own
      /// zero-filled array unless SetAllData or code elsewhere writes into it.
      /// </summary>
      public byte[] AdjustmentInfoTC = new byte[384];
        
      /// <summary>
      /// Gives every block field its own new instance, so no field of a newly built object is null;
      /// AdjustmentInfoTC comes from its field initializer. The assignments run in a different
      /// order from the declarations, which has no effect because none of them reads another field.
      /// </summary>
      public IXDAZOData()
      {
         recStartTimeBlock = new RecStartTimeBlock();
         recStartTimeUTCOffset = new RecStartTimeUTCOffset();
         recStartTimeSummerTime = new RecStartTimeSummerTime();
         recStartToTimeBlock = new RecStartToTimeBlock();
         recIntervalBlock = new RecIntervalBlock();
         recAvrIntervalBlock = new RecAvrIntervalBlock();
         recStartKindBlock = new RecStartKindBlock();
         recModeBlock = new RecModeBlock();
         recChBlock = new RecChBlock();
         bodyKindBlock = new BodyKindBlock();
         recVKindBlock_InstOrAvr = new RecVKindBlock_InstOrAvr();
         recVKindBlock_Avr = new RecVKindBlock_Avr();
        
         recVKindBlock_Sync = new RecVKindBlock_SyncOrASync();
         recVKindBlock_MasterOrSlave = new RecVKindBlock_MasterOrSlave();

         recPreheatBlock = new RecPreheatBlock();
         recPreheatTimeBlock = new RecPreheatTimeBlock();
         recEndTriggerBlock_Flag = new RecEndTriggerBlock_Flag();
         recEndTriggerBlock_Ch = new RecEndTriggerBlock_Ch();
         recEndTriggerBlock_Slope = new RecEndTriggerBlock_Slope();
         recEndTriggerBlock_EndToTime = new RecEndTriggerBlock_EndToTime();
         recEndTriggerBlock_EndToTimeUnitIndex = new RecEndTriggerBlock_EndToTimeUnitIndex();
         recEndTriggerBlock_VoltLevel = new RecEndTriggerBlock_VoltLevel();
         recEndTriggerBlock_VoltLevelIndex = new RecEndTriggerBlock_VoltLevelIndex();
         recFreqFilterBlock = new RecFreqFilterBlock();
         recBluetoothSettingsBlock = new RecBluetoothSettingsBlock();
         recAutoKeyLockBlock = new RecAutoKeyLockBlock();
         recAutoKeyLockToTimeBlock = new RecAutoKeyLockToTimeBlock();
         recKeyLockBlock = new RecKeyLockBlock();

         // The list-type blocks are built with parameterless constructors here, whereas the
         // copying constructor builds unitItemList from a source.
         recVRangeBlockList = new RecVRangeBlockList();
         recTCTypeBlockList = new RecTCTypeBlockList();
         recChNameBlockList = new RecChNameBlockList();
         recChFlagBlockList = new RecChFlagBlockList();
         warnJudgeBlockList = new WarnJudgeBlockList();
         recScaleBlockList = new RecScaleBlockList();
         llimitWarnStartTimeBlock = new LLimitWarnStartTimeBlock();
         ulimitWarnStartTimeBlock = new ULimitWarnStartTimeBlock();
         unitItemList = new UnitItemList();
         recResolutionBlock = new RecResolutionBlock();

         displayLanguageBlock = new DisplayLanguageBlock();
         lcdContrastBlock = new LCDContrastBlock();
         buzzerBlock = new BuzzerBlock();
         serialNumberBlock = new SerialNumberBlock();
         batteryLevelBlock = new BatteryLevelBlock();
         batteryVoltBlock = new BatteryVoltBlock();
         machineCodeBlock = new MachineCodeBlock();
         firmVersionBlock = new FirmVersionBlock();

         syncSlaveNumberBlock = new SyncSlaveNumberBlock();
         syncMasterSerialNumberBlock = new SyncMasterSerialNumberBlock();
         syncIDCodeBlock = new SyncIDCodeBlock();

         triggerCountFromStartBlock = new TriggerCountFromStartBlock();
         lastRecTimeBlock = new LastRecTimeBlock();
         recvByteCountBlock = new RecvByteCountBlock();
         recvAllByteCountBlock = new RecvAllByteCountBlock();

         // Adding a field means adding a matching line here, in the copying constructor and in
         // SetAllData; otherwise the field stays null after construction or keeps its old value
         // after SetAllData.
         startDetailBlock = new StartDetailBlock();
      }


      /// <summary>
      /// Despite its parameter, builds an object equal to a parameterless one except for
      /// unitItemList, which is built from source.unitItemList. AdjustmentInfoTC is a new
      /// zero-filled buffer from the initializer, not source's bytes. To take over all of source's
      /// values, call SetAllData afterwards.
      /// </summary>
      public IXDAZOData(IXDAZOData source)
      {
         // These fields ignore source and get the same fresh instances the parameterless
         // constructor gives.
         recStartTimeBlock = new RecStartTimeBlock();
         recStartTimeUTCOffset =new RecStartTimeUTCOffset();
         recStartTimeSummerTime = new RecStartTimeSummerTime();
         recStartToTimeBlock = new RecStartToTimeBlock();
         recIntervalBlock = new RecIntervalBlock();
         recAvrIntervalBlock = new RecAvrIntervalBlock();
         recStartKindBlock = new RecStartKindBlock();
         recModeBlock = new RecModeBlock();
         recChBlock = new RecChBlock();
         bodyKindBlock = new BodyKindBlock();
         recVKindBlock_InstOrAvr = new RecVKindBlock_InstOrAvr();
         recVKindBlock_Avr = new RecVKindBlock_Avr();
         recVKindBlock_Sync = new RecVKindBlock_SyncOrASync();
         recVKindBlock_MasterOrSlave = new RecVKindBlock_MasterOrSlave();

         recPreheatBlock = new RecPreheatBlock();
         recPreheatTimeBlock = new RecPreheatTimeBlock();
         recEndTriggerBlock_Ch = new RecEndTriggerBlock_Ch();
         recEndTriggerBlock_Flag = new RecEndTriggerBlock_Flag();
         recEndTriggerBlock_Slope = new RecEndTriggerBlock_Slope();
         recEndTriggerBlock_EndToTime = new RecEndTriggerBlock_EndToTime();
         recEndTriggerBlock_EndToTimeUnitIndex = new RecEndTriggerBlock_EndToTimeUnitIndex();
         recEndTriggerBlock_VoltLevel = new RecEndTriggerBlock_VoltLevel();
         recEndTriggerBlock_VoltLevelIndex = new RecEndTriggerBlock_VoltLevelIndex();
         recFreqFilterBlock = new RecFreqFilterBlock();
         recBluetoothSettingsBlock = new RecBluetoothSettingsBlock();
         recAutoKeyLockBlock = new RecAutoKeyLockBlock();
         recAutoKeyLockToTimeBlock = new RecAutoKeyLockToTimeBlock();
         recKeyLockBlock = new RecKeyLockBlock();

         recVRangeBlockList = new RecVRangeBlockList();
         recTCTypeBlockList = new RecTCTypeBlockList();
         recChNameBlockList = new RecChNameBlockList();
         recChFlagBlockList = new RecChFlagBlockList();
         warnJudgeBlockList = new WarnJudgeBlockList();
         recScaleBlockList = new RecScaleBlockList();
         llimitWarnStartTimeBlock = new LLimitWarnStartTimeBlock();
         ulimitWarnStartTimeBlock = new ULimitWarnStartTimeBlock();
         // The only read of source: a null source throws NullReferenceException here after the
         // earlier fields are set, so no object is returned.
         unitItemList = new UnitItemList(source.unitItemList);
         recResolutionBlock = new RecResolutionBlock();

         displayLanguageBlock = new DisplayLanguageBlock();
         lcdContrastBlock = new LCDContrastBlock();
         buzzerBlock = new BuzzerBlock();
         serialNumberBlock = new SerialNumberBlock();
         batteryLevelBlock = new BatteryLevelBlock();
         batteryVoltBlock = new BatteryVoltBlock();
         machineCodeBlock = new MachineCodeBlock();
         firmVersionBlock = new FirmVersionBlock();

         syncSlaveNumberBlock = new SyncSlaveNumberBlock();
         syncMasterSerialNumberBlock = new SyncMasterSerialNumberBlock();
         syncIDCodeBlock = new SyncIDCodeBlock();

         triggerCountFromStartBlock = new TriggerCountFromStartBlock();
         lastRecTimeBlock = new LastRecTimeBlock();
         recvByteCountBlock = new RecvByteCountBlock();
         recvAllByteCountBlock = new RecvAllByteCountBlock();

         startDetailBlock = new StartDetailBlock();         
      }

      /// <summary>
      /// Assigns every field of source to this object, AdjustmentInfoTC included, and creates no
      /// new instance. A null source throws NullReferenceException on the first read, before any
      /// field of this object changes.
      /// </summary>
      public void SetAllData(IXDAZOData source)
      {
         recStartTimeBlock = source.recStartTimeBlock;
         recStartTimeUTCOffset  = source.recStartTimeUTCOffset;
         recStartTimeSummerTime = source.recStartTimeSummerTime;
         recStartToTimeBlock = source.recStartToTimeBlock;
         recIntervalBlock = source.recIntervalBlock;
         recAvrIntervalBlock = source.recAvrIntervalBlock;
         recStartKindBlock = source.recStartKindBlock;
         recModeBlock = source.recModeBlock;
         recChBlock = source.recChBlock;
        
         bodyKindBlock = source.bodyKindBlock;
         recVKindBlock_InstOrAvr = source.recVKindBlock_InstOrAvr;
         recVKindBlock_Avr = source.recVKindBlock_Avr;
         recVKindBlock_Sync = source.recVKindBlock_Sync;
         recVKindBlock_MasterOrSlave = source.recVKindBlock_MasterOrSlave;
        
         recPreheatBlock = source.recPreheatBlock;
         recPreheatTimeBlock = source.recPreheatTimeBlock;
         recEndTriggerBlock_Ch = source.recEndTriggerBlock_Ch;
         recEndTriggerBlock_Flag = source.recEndTriggerBlock_Flag;
         recEndTriggerBlock_Slope = source.recEndTriggerBlock_Slope;
         recEndTriggerBlock_EndToTime = source.recEndTriggerBlock_EndToTime;
         recEndTriggerBlock_EndToTimeUnitIndex = source.recEndTriggerBlock_EndToTimeUnitIndex;
         recEndTriggerBlock_VoltLevel = source.recEndTriggerBlock_VoltLevel;
         recEndTriggerBlock_VoltLevelIndex = source.recEndTriggerBlock_VoltLevelIndex;
        
         recFreqFilterBlock = source.recFreqFilterBlock;
         recBluetoothSettingsBlock = source.recBluetoothSettingsBlock;
         recAutoKeyLockBlock = source.recAutoKeyLockBlock;
         recAutoKeyLockToTimeBlock = source.recAutoKeyLockToTimeBlock;
         recKeyLockBlock = source.recKeyLockBlock;
        
         recChFlagBlockList = source.recChFlagBlockList;
        
         recVRangeBlockList = source.recVRangeBlockList;
         recTCTypeBlockList = source.recTCTypeBlockList;
        
         warnJudgeBlockList = source.warnJudgeBlockList;
         recScaleBlockList = source.recScaleBlockList;
         recChNameBlockList = source.recChNameBlockList;

         ulimitWarnStartTimeBlock = source.ulimitWarnStartTimeBlock;
         llimitWarnStartTimeBlock = source.llimitWarnStartTimeBlock;
         // Assigned directly here, unlike the copying constructor, which builds a new UnitItemList
         // from the source's list.
         unitItemList = source.unitItemList;
         recResolutionBlock = source.recResolutionBlock;

         displayLanguageBlock = source.displayLanguageBlock;
         lcdContrastBlock = source.lcdContrastBlock;
         buzzerBlock = source.buzzerBlock;
         serialNumberBlock = source.serialNumberBlock;
         batteryLevelBlock = source.batteryLevelBlock;
         batteryVoltBlock = source.batteryVoltBlock;
         machineCodeBlock = source.machineCodeBlock;
         firmVersionBlock = source.firmVersionBlock;

         syncSlaveNumberBlock = source.syncSlaveNumberBlock;
         syncMasterSerialNumberBlock = source.syncMasterSerialNumberBlock;
         syncIDCodeBlock = source.syncIDCodeBlock;

         triggerCountFromStartBlock = source.triggerCountFromStartBlock;
         lastRecTimeBlock = source.lastRecTimeBlock;
         recvByteCountBlock = source.recvByteCountBlock;
         recvAllByteCountBlock = source.recvAllByteCountBlock;

         startDetailBlock = source.startDetailBlock;
         // Arrays are reference types, so after this line both objects use one buffer: a write to
         // AdjustmentInfoTC[0] through either object is seen through the other, and this object no
         // longer refers to the buffer it held before.
         AdjustmentInfoTC = source.AdjustmentInfoTC;
      }
   }
}
