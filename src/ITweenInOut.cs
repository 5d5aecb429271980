/// <summary>
/// A screen or panel that tweens itself in and out; UIMain.OpenScreen opens any object carrying one.
/// </summary>
public interface ITweenInOut
{
    void TweenIn();
    void TweenOut();
}
