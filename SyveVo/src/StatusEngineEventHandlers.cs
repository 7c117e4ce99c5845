namespace SyveVo
{
    // The handlers the status engines raise their results through; source is the engine.
    public delegate void BetStatusEngineEventHandler(object source, BetStatusEngineEventArgs e);
    public delegate void ClearedBetStatusEngineEventHandler(object source, ClearedBetStatusEngineEventArgs e);
    public delegate void RaceStatusEngineEventHandler(object source, RaceStatusEngineEventArgs e);
}
