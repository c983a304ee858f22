public partial interface IFMCDataValidator
{
    FMCLRButton.FmcFunc GetDataChannel();
    FMCInputProcessor.FMCDataType[] GetUniqueFmcDataTypesExpected();
    string GetValidationRegularExpressions(int index);
    void OnInputProcessCompletedListener(FMCProcessedInformation _processedInput);
    FMCProcessedInformation GetLastSubmissionPendingProcess();
    void _Verify(FMCProcessedInformation info);
    void ConfirmInputToFlightplan(FMCProcessedInformation _info);

    /// <summary>
    /// Default interface method with an empty body; implementers that do not define it inherit this
    /// no-op.
    /// </summary>
    public void AnnounceValidation()
    {
    }
}
