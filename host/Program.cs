// The host: plays the engine's part. It builds the scene as the engine would load it, runs frames of
// 1/60 s and reads one command a line from standard input: click NAME, key K, wait SECONDS, show, quit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    private static readonly List<GameObject> roots = new List<GameObject>();

    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Start();
        string line;
        while ((line = Console.ReadLine()) != null && Command(line))
        {
        }
    }

    /// <summary>Builds the scene and runs the first frame, in which SceneManager wakes.</summary>
    public static void Start()
    {
        // UIManager with each panel that its fields name, the panels inactive until opened.
        GameObject ui = Placeholder.Make("UIManager");
        ui.SetActive(false);
        UIManager um = ui.AddComponent<UIManager>();
        foreach (var field in typeof(UIManager).GetFields().Where(f => typeof(BasePanel).IsAssignableFrom(f.FieldType)))
        {
            GameObject panel = Placeholder.Make(field.Name);
            panel.SetActive(false);
            panel.transform.SetParent(ui.transform, false);
            Component component = panel.AddComponent(field.FieldType);
            Placeholder.Fill(component);
            field.SetValue(um, component);
        }
        Placeholder.Fill(um);
        // What the editor's scene held closed: the other panels, the alert box and the guides until shown.
        foreach (var field in typeof(UIManager).GetFields().Where(f => f.Name.EndsWith("Panel") || f.Name == "skillTip"))
        {
            ((Component)field.GetValue(um)).gameObject.SetActive(field.Name == "topPanel" || field.Name == "battleUIPanel" || field.Name == "alertPanel" || field.Name == "guidePanel");
        }
        um.alertPanel.box.SetActive(false);
        um.guidePanel.battleGuide.SetActive(false);
        um.guidePanel.skillSpoilsGuide.SetActive(false);
        // The hero panel's tabs: in one group, their planes closed until a tab is chosen.
        foreach (var field in typeof(HeroPanel).GetFields())
        {
            object value = field.GetValue(um.heroPanel);
            if (value is Toggle tab && field.Name.EndsWith("Btn"))
            {
                tab.group = um.heroPanel.toggleGroup;
            }
            else if (value is Component && field.Name.EndsWith("Plane"))
            {
                ((Component)value).gameObject.SetActive(false);
            }
        }
        um.heroPanel.toggleGroup.allowSwitchOff = true;
        um.heroPanel.bgBox.SetActive(false);
        um.heroPanel.exitBtn.gameObject.SetActive(false);
        // Fields that hold the pets the game builds itself were empty in the scene.
        foreach (Role role in ui.GetComponentsInChildren<Role>(true))
        {
            role.gameObject.SetActive(false);
            UnityEngine.Object.Destroy(role.gameObject);
        }
        // The formation grid: three rows of five cells, named by PetBattleRow.Awake.
        foreach (PetBattleRow row in ui.GetComponentsInChildren<PetBattleRow>(true))
        {
            for (int i = 0; i < 5; i++)
            {
                GameObject cell = Placeholder.Make("cell");
                cell.SetActive(false);
                Placeholder.Fill(cell.AddComponent<PetShowImage>());
                cell.transform.SetParent(row.transform, false);
                cell.SetActive(true);
            }
        }
        // SceneManager and the objects its serialized fields point at.
        GameObject scene = Placeholder.Make("SceneManager");
        scene.SetActive(false);
        SceneManager sm = scene.AddComponent<SceneManager>();
        Placeholder.Fill(sm);
        // The pets stand in these boxes, which the scene holds inside petBox, shown only in battle.
        foreach (RectTransform box in new[] { sm.petRandomBox, sm.petUpBox, sm.petTopRect, sm.petMiddleRect, sm.petBottomRect })
        {
            box.SetParent(sm.petBox, false);
        }
        roots.Add(ui);
        roots.Add(scene);
        ui.SetActive(true);
        scene.SetActive(true);
        Engine.Frame();
    }

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Command(string line)
    {
        string[] parts = line.Trim().Split(' ', 2);
        string arg = parts.Length > 1 ? parts[1].Trim() : "";
        switch (parts[0])
        {
            case "click":
                Click(arg);
                break;
            case "key":
                Input.SetKey(Enum.Parse<KeyCode>(arg, true));
                Engine.Frame();
                break;
            case "wait":
                for (int i = (int)Math.Round(float.Parse(arg) * 60); i > 0; i--)
                {
                    Engine.Frame();
                }
                break;
            case "show":
                Console.Write(Show());
                break;
            case "quit":
                return false;
            case "":
                break;
            default:
                Console.WriteLine("? " + line);
                break;
        }
        return true;
    }

    /// <summary>Presses the active Button, Toggle or pointer target whose object path ends with the name, then runs a frame.</summary>
    public static void Click(string name)
    {
        foreach (GameObject root in roots)
        {
            foreach (Transform t in root.GetComponentsInChildren<Transform>())
            {
                var handlers = t.GetComponentsInChildren<MonoBehaviour>().Where(c => c.transform == t && (c is IPointerClickHandler || c is IPointerDownHandler)).ToList();
                if (handlers.Count == 0 || !Path(t).EndsWith(name) || handlers.OfType<Selectable>().Any(s => !s.interactable))
                {
                    continue;
                }
                var data = new PointerEventData();
                handlers.OfType<IPointerDownHandler>().ToList().ForEach(h => h.OnPointerDown(data));
                handlers.OfType<IPointerUpHandler>().ToList().ForEach(h => h.OnPointerUp(data));
                try
                {
                    handlers.OfType<IPointerClickHandler>().ToList().ForEach(h => h.OnPointerClick(data));
                }
                catch (Exception e)
                {
                    // As the engine's event system does: the exception is logged and the game goes on.
                    Debug.LogError(e.ToString());
                }
                Engine.Frame();
                return;
            }
        }
        Console.WriteLine("no active button " + name);
    }

    /// <summary>What the screen shows: each active panel with its active texts, buttons and toggles.</summary>
    public static string Show()
    {
        var sb = new StringBuilder();
        UIManager um = roots[0].GetComponent<UIManager>();
        foreach (var field in typeof(UIManager).GetFields())
        {
            MonoBehaviour panel = field.GetValue(um) as MonoBehaviour;
            if (panel != null && panel.gameObject.activeInHierarchy)
            {
                sb.AppendLine("[" + panel.GetType().Name + "]");
                var texts = panel.GetComponentsInChildren<Text>().ToDictionary(c => c.transform);
                var buttons = panel.GetComponentsInChildren<Button>().ToDictionary(c => c.transform);
                var toggles = panel.GetComponentsInChildren<Toggle>().ToDictionary(c => c.transform);
                foreach (Transform t in panel.GetComponentsInChildren<Transform>())
                {
                    string path = Path(t).Substring(Path(panel.transform).Length).TrimStart('/');
                    if (texts.TryGetValue(t, out Text text) && text.text != "")
                    {
                        sb.AppendLine("  " + path + ": " + text.text);
                    }
                    if (buttons.TryGetValue(t, out Button button))
                    {
                        sb.AppendLine("  (" + path + ")" + (button.interactable ? "" : " off"));
                    }
                    if (toggles.TryGetValue(t, out Toggle toggle))
                    {
                        sb.AppendLine("  [" + (toggle.isOn ? "x" : " ") + "] " + path);
                    }
                }
            }
        }
        // The scene's own texts that show: the floor banner, the hurt numbers.
        foreach (Text text in roots[1].GetComponentsInChildren<Text>().Where(c => c.text != ""))
        {
            sb.AppendLine("  " + Path(text.transform) + ": " + text.text);
        }
        return sb.ToString();
    }

    private static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }
}
