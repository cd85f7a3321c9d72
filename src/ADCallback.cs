/// <summary>
/// Receives rewarded video results from ADManager, with the ad index that showVideo was given.
/// </summary>
public interface ADCallback
{
    void onVideoComplete(int i);
    void onVideoFailed(int i);
    void onVideoClose(int i);
    void onVideoShow(int i);
}
