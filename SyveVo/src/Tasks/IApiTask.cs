namespace SyveVo.Tasks
{
    /// <summary>
    /// One exchange or web call, run on its own background thread; the task raises its own static
    /// event with the result.
    /// </summary>
    public interface IApiTask
    {
        void PerformTask();
    }
}
