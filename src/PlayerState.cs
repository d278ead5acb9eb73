/// <summary>
/// Names four player states: OnCollect, DisCollect, Die and Arrived.
/// </summary>
public enum PlayerState
{
    OnCollect,
    DisCollect,
    Die,
    Arrived,
}
