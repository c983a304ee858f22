/*
 * Builds a record of each accepted LR input: the button, the page, the resolved channel and the
 * slot's screen texts. It appends the record to a static history, pushes the raw input into the
 * selected database under that channel, and raises OnInsertionReport.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System;

public class FMCInsertionReport
{
  public float insertionTime;

  public string inputString = string.Empty;
  public string LRButtonRegex = string.Empty;

  public FMCLRButton.FMCLR buttonSide = FMCLRButton.FMCLR.undefined;
  public int buttonNum;
  public FMCLRButton.FmcFunc dataChannel;
  public FMCPage fmcPage;

  public string _readerMainText = string.Empty;
  public string _readerSubText = string.Empty;


  public FMCInsertionReport()
  {
    insertionTime = Time.time;
  }

  /// <summary>
  /// The channel is resolved the same way as in FMCInputManager: the current page's array for the
  /// button's side, at the row minus one.
  /// </summary>
  public static void InsertFMCData(FMCLRButton _btn, string keypadCache, out FMCInsertionReport _report)
  {

    FMCInsertionReport _rep = new FMCInsertionReport();
    _rep.buttonSide = _btn.ButtonSide;
    _rep.buttonNum = _btn.ButtonLRNumber;
    _rep.fmcPage = FMCController.Instance.GetCurrentPage();
    _rep.inputString = keypadCache;

    _rep.dataChannel = FMCController.Instance.GetCurrentPage().GetFMCDataChannels(_rep.buttonSide)[_rep.buttonNum - 1];


    FMCScreenUIElement reader = FMCScreenRenderer.GetUIReader(_btn.ButtonSide, _btn.ButtonLRNumber);

    // The reader texts are read before PushData runs.
    _rep._readerMainText = reader.GetMainText();
    _rep._readerSubText = reader.GetSubText();

    _report = _rep;

    insertionsHistory.Add(_rep);
    
    FMCDataRelay.instance.GetSelectedFMCDatabase().PushData(_rep.dataChannel, _rep.inputString);
    Debug.Log(DateTime.Now.ToString() + " You have clicked " + _rep._readerMainText + " with value " + _rep._readerSubText + " in the " + _rep.fmcPage.GetPageTitle() + " page.");
    OnInsertionReport?.Invoke(_rep);
  }

  /// <summary>
  /// Overload for callers that do not need the report object.
  /// </summary>
  public static void InsertFMCData(FMCLRButton _btn, string _rawInput)
  {
    InsertFMCData(_btn, _rawInput, out _);
  }

  /// <summary>
  /// Every call to InsertFMCData appends here; nothing in this class removes entries.
  /// </summary>
  public static List<FMCInsertionReport> insertionsHistory = new List<FMCInsertionReport>();

  public static event Action<FMCInsertionReport> OnInsertionReport;
}
