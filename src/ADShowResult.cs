/// <summary>
/// How an ad ended, the same for every provider.
/// </summary>
public enum ADShowResult
{
    Finished,
    Skipped,
    Failed
}
