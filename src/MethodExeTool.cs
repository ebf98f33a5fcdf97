using UnityEngine;

/// <summary>
/// Runs a method after a delay, a given number of times, outside any MonoBehaviour: the timers
/// are driven each frame by a ToolScript on an object of its own.
/// </summary>
public static class MethodExeTool
{
    private static ToolScript tool;

    /// <summary>
    /// Calls method every time seconds, count times; a later Invoke of the same method replaces
    /// the pending one.
    /// </summary>
    public static void Invoke(InvokeHandler.Handler method, float time, int count)
    {
        if (tool == null)
        {
            tool = new GameObject("ToolScript").AddComponent<ToolScript>();
        }
        tool.AddHandler(new InvokeHandler(method, time, count));
    }

    public class InvokeHandler
    {
        public delegate void Handler();

        public Handler method;

        private float time;
        private int count;
        private float currentTime;

        public InvokeHandler(Handler method, float time, int count)
        {
            this.method = method;
            this.time = time;
            this.count = count;
        }

        public bool IsComplete
        {
            get { return count <= 0; }
        }

        /// <summary>
        /// Counts the time on and calls the method each time a period is reached, until count
        /// calls have been made.
        /// </summary>
        public void AddTime(float value)
        {
            currentTime += value;
            while (count > 0 && currentTime >= time)
            {
                currentTime -= time;
                count--;
                method();
            }
        }
    }
}
