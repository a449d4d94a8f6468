namespace UIPlugins.RISInterfaces
{
    /// <summary>
    /// Switches that change how the procedure picker and visit screen buttons act compared with the
    /// default panel. Every switch below defaults to false.
    /// </summary>
    public interface IProcedurePicker
    {
        ///Toggle Overrides to have Procedure Picker and Visit screen buttons behave differently than in default panel int DemographicVisit.cs
        //default:false
        bool SearchButtonOverRide { get; set; }    
        //default:false
         bool CalendarButtonOverRide { get; set; }
        //default:false
        bool PicLockBoxButtonOverRide { get; set; }
        //default:false
        bool ScanButtonOverRide { get; set; }
        //default:false
        bool AssignRadButtonOverRide { get; set; }
        //default:false
        bool AssignICDButtonOverRide { get; set; }
        //default:false
        bool StudyExtraInfoButtonOverRide { get; set; }
        //default:false
        bool DeleteButtonOverRide { get; set; }
        //default:false
        bool AddProcedureVisibilityOverRide { get; set; }
        //default:false
        bool RemoveButtonOverRide { get; set; }

        /////toggle Procedure Picker controls to be readonly instead of enabled/disabled...allows for tooltips
        ////default:false
        bool ProcPickerModalityReadOnly { get; set; }
        //default:false
        bool ProcPickerNumUpDownReadOnly { get; set; }
        //default:false
        bool ProcPickerScheduleDTPReadOnly { get; set; }
        //default:false
        bool ProcPickerMultiTypeReadOnly { get; set; }


        //local method to override the current ways of setting values that enable/dissable values of durationNumUpDown.
        bool DisableProcPickerNUDDuration { get; set; }

    }
}
