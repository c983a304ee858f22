public interface IFMCFunctional
{
    void PerformClick();
}
