using Qarth;

namespace SydaTia.Game
{
    /// <summary>
    /// No event id is set, so it registers on the default EventID value.
    /// </summary>
    public class TaskHandler_CheckCrew : TaskHandler
    {
        
    }
}
