/*
 * Drives timed handlers each frame. Update advances every registered handler by the frame's delta
 * time, then removes those that report completion. Handlers are keyed by their method, so adding a
 * handler for a method that is already registered replaces the old one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

class ToolScript:MonoBehaviour
{
    Dictionary<MethodExeTool.InvokeHandler.Handler,MethodExeTool.InvokeHandler> handlerList=new Dictionary<MethodExeTool.InvokeHandler.Handler, MethodExeTool.InvokeHandler>();

    void Update()
    {
        foreach (var h in handlerList.Values)
        {
            h.AddTime(Time.deltaTime);
        }

        DeleteComplete();
    }

    private void DeleteComplete()
    {
        // Completed handlers are gathered first, because removing entries from the dictionary
        // while enumerating it would throw.
        List<MethodExeTool.InvokeHandler> list = new List<MethodExeTool.InvokeHandler>();

        foreach (var h in handlerList.Values)
        {
            if (h.IsComplete)
            {
                list.Add(h);
            }
        }
        foreach (var h in list)
        {
            handlerList.Remove(h.method);
        }
    }

    public void AddHandler(MethodExeTool.InvokeHandler temp)
    {
        // Removing first makes the Add below safe for a duplicate method key, which Dictionary.Add
        // would otherwise reject.
        RemoveHandler(temp.method);

        handlerList.Add(temp.method,temp);
    }

    public void RemoveHandler(MethodExeTool.InvokeHandler.Handler method)
    {
        if (handlerList.ContainsKey(method))
        {
            handlerList.Remove(method);
        }
    }
}
