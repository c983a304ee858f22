/*
 * A line-select key beside the screen, identified by its side and its 1-based row. On Awake it
 * names its GameObject, adds a collider and registers itself in a static list. A click is routed
 * by the scratchpad text. Any text other than a single space goes through the input blockers and
 * then FMCInputManager._ApplyInputToFMC. Exactly one space instead loads the page linked from this
 * slot, if the slot's channel is PageLoad. Both paths look up the channel and the linked page on
 * the controller's current page.
 */
using System.Collections.Generic;
using Unity.VisualScripting;
using Unity.VisualScripting.FullSerializer;
using UnityEngine;

public class FMCLRButton : UIButton, IFMCFunctional, IFMCButton
{
    /// <summary>
    /// When true, _CheckAndResolveInputBlockers cancels every insert click on this button.
    /// </summary>
    public bool lockButton;

    /// <summary>
    /// Each LR button that awakes is added here.
    /// </summary>
    public static List<FMCLRButton> FMC_LR_Buttons = new List<FMCLRButton>();
    #region Enums

    public enum FMCLRSide
    {
        None, L1, L2, L3, L4, L5, L6, R1, R2, R3, R4, R5, R6
    }
    public enum FMCLR
    {
        L, R, undefined
    }

    /// <summary>
    /// Unity stores enum fields in assets as integers, so inserting a value anywhere but the end
    /// shifts the channels already assigned on page assets.
    /// </summary>
    public enum FmcFunc
    {
        None, PageLoad, 
        Set_FlightNumber, Set_CostIndex,
        Set_DepartureAirport, Set_ArrivalAirport, Set_AlternateAirport, Set_Route, Set_Runway, Set_CoRoute, 
        Set_CruiseAltitude, Set_CruiseMach,
        Set_TakeoffThrust, Set_FlexTemp, Set_VSpeeds, Set_TransitionAltitude,
        Set_ClimbThrustReduction, Set_ClimbAcceleration, Set_LandingFlaps , Set_LandingGear,
        
        Set_Waypoint, Set_AltitudeConstraint, Set_SpeedConstraint, Set_HoldingPattern, Set_LateralOffset, Set_DirectToWaypoint, Set_Airway,
      
        Set_ClimbSchedule, Set_DescentSchedule, Set_TopOfDescent, Set_VnavSpeedLimits, Set_VnavAltitudeRestrictions,
        
        Set_FuelOnBoard, Set_ZeroFuelWeight, Set_PayloadWeight, Set_FuelFlowBias, Set_CenterOfGravity, Set_FuelReserve, 
        
        Set_WindData, Set_TemperatureDeviation, Set_DescentWinds, Set_ClimbWinds, Set_WeatherConstraints,
        
        Set_EngineOutACC, Set_AntiIceSettings, Set_Hydraulics, Set_ApuState, Set_Pressurization, Set_BleedAirConfiguration,
        
        Set_ApproachType, Set_Minimums, Set_Autobrake, Set_TaxiRoute, Set_ArrivalRunway, Set_FinalApproachFix, Set_MissedApproachProcedure, Set_DiversionRoute,
        
        Set_SideslipData, Set_RnpValue, Set_TerrainDisplay, Set_WarningsDisplay, Set_CabinTemperature, Set_CrewAlertnessTimer, Set_DatacomSettings,
        
        Set_Departure_Arrival, 
        Set_V1, Set_Vr, Set_V2, Set_GroundTemp, Set_TROPO, Set_Flaps_THS, Set_Taxi_Fuel, Set_Trip_Time, Set_RTE_RSV_PERCENT, Set_ALTN_Time, Set_FINAL_Time, Set_MIN_DEST_FOB, Set_ZFW_ZFWCG, Set_Block_Fuel,
        Set_TOW_LW, Set_TRIP_WIND, Set_EXTRA_TIME, Set_TO_SHIFT, Set_DEP_SID, Set_DEP_SID_TRANS, Set_THR_RED_ACC, Set_DEST_EFOB, Set_Aircraft_Name, Set_Aircraft_ID, Set_Aircraft_Engine, 
        Set_ActiveNavDatabase, Set_Alternate_DepRWY, Set_Alternate_ArrRWY
    }

    #endregion

    /// <summary>
    /// Rows run from 1; the row minus one indexes the page's slot arrays, which are six long by
    /// default, so 0 or a row past the array throws.
    /// </summary>
    public int ButtonLRNumber = 1;
    public FMCLRSide fMCLRSide; 
    public FMCLR ButtonSide;

    FmcFunc GetLRChannel()
    {
        return FMCController.Instance.GetCurrentPage().GetFMCDataChannels(this.ButtonSide)[ButtonLRNumber - 1];
    }

    /// <summary>
    /// For example, side R and row 3 give "R3".
    /// </summary>
    public string GetFMCButtonID()
    {
        return ButtonSide.ToString() + ButtonLRNumber.ToString();
    }
    private void Awake()
    {
        // Gives the GameObject the button's ID, such as "L1".
        base.name = GetFMCButtonID();
        this.gameObject.AddComponent<BoxCollider>();
        this.SetButtonTitle( this.ButtonSide.ToString() + this.ButtonLRNumber.ToString());
        this.SetButtonDescription("A button for inserting or highlighting elements on the FMC screen.");
        FMC_LR_Buttons.Add(this);
    }

    override public void PerformClick()
    {
        // Only a scratchpad of exactly one space counts as navigation; an empty string still takes
        // the insert path, where a failed regex copies the slot's value into the scratchpad.
        if (FMCController.Instance.GetFMCRenderer().GetKeypadText() != " ")  // KEYPAD INSERT ACTION.
        {
            _HandleApplyingKeypadInputToFMC();
        }
        else   // MUST SIMULATE PAGE NAVIGATION.
        {
            _HandlePageNavigation();
        }
    }

    private void _HandleApplyingKeypadInputToFMC()
    {
        if (_CheckAndResolveInputBlockers())
        {
            return;
        }
        // CONTINUE WITH NORMAL COMMAND.
        FMCInputManager._ApplyInputToFMC(this);
    }
    private void _HandlePageNavigation()
    {
        FMCPage Page = FMCController.Instance.GetCurrentPage();
        FmcFunc FMCRole = GetLRChannel();
        // Each slot can link to a page in the current page's array for this side, also indexed by
        // row minus one.
        FMCPage TargetPage_BTN = Page.GetPages(this.ButtonSide)[ButtonLRNumber - 1];

        // IF THIS BUTTON IS A FMC_PAGE_LINK, DO THE LOAD LOGIC...
        if (FMCRole == FmcFunc.PageLoad  && TargetPage_BTN != null)
        {
            FMCController.Instance.LoadFMCPage(TargetPage_BTN);
        }
    }

    /// <summary>
    /// The checks run in a fixed order: the lock first, then LR deletion mode, then spaces. A true
    /// result cancels the insert.
    /// </summary>
    protected virtual bool _CheckAndResolveInputBlockers()
    {
        if (lockButton)
        {
            return true;   // CANCEL PERFORM CLICK.
        }

        // In LR deletion mode a click erases the slot: its subtext is set to the renderer's empty
        // string, the channel is erased in the database and the scratchpad is cleared.
        if (FMCClearButton.deletionMode == FMCClearButton.DeletionMode.LR)
        {
            FMCScreenRenderer.GetUIReader(this.ButtonSide, this.ButtonLRNumber).SetSubText(FMCScreenRenderer.Instance.GetFMCEmptyLRString());

            FMCDataRelay.instance.GetSelectedFMCDatabase().EraseData(GetLRChannel(), "");

            FMCScreenRenderer.Instance.ClearKeypad();
            return true;   // CANCEL PERFORM CLICK.
        }

        // Any space in the text is rejected with the format error. A single space never gets here,
        // because PerformClick sends it to navigation.
        if (FMCScreenRenderer.Instance.GetKeypadText().Contains(" "))
        {
            FMCScreenRenderer.Instance.ClearKeypad();
            FMCScreenRenderer.Instance.DisplayFormatErrorMessage();
            return true;
        }

        return false;
    }
}
