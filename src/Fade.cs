/// <summary>
/// Two fade directions, with In as 0 and Out as 1.
/// </summary>
[System.Serializable]
public enum Fade
{
    In = 0,
    Out = 1,
}
