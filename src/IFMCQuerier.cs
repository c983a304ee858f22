public interface IFMCQuerier
{
    void OnFMCDataInputQuerySuccess(FMCQueryResult result);
}
