// The start: does Unity's part. Loads scene 0, then reads commands, one a line, until the input
// ends or the game quits, and after each one plays a frame and prints the screen.
//   wait S                      plays S seconds
//   key Escape                  presses a key for a frame
//   # ...                       a comment
//   OBJECT MEMBER [ARGS...]     clicks like a Unity button: calls the public method MEMBER of a
//                               component of the active object OBJECT, sets its field or property
//                               MEMBER, or calls SetActive
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Session
{
    /// <summary>
    /// Register must come before LoadScene(0), since it defines the scenes, and the first screen is
    /// printed after one frame has run. The loop ends at end of input or once Application.isPlaying
    /// turns false.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        EngineLoop.Run(EngineLoop.frameLength);
        PrintScreen();
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        // A null separator array splits on any whitespace and empty entries are dropped, so "
        // wait   2 " gives ["wait", "2"].
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and comments return before the echo, so they print neither the command nor
        // the screen.
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        Console.WriteLine("> " + string.Join(" ", words));
        // Only format, argument and overflow errors are caught, including those Convert raises
        // inside Click; the screen is still printed afterwards, and any other exception leaves
        // Execute and ends Main.
        try
        {
            // wait or key with a different word count falls through to Click, which reports an
            // unknown object or member.
            if (words[0] == "wait" && words.Length == 2)
            {
                // Invariant culture, so "0.5" parses whatever the machine's locale.
                EngineLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            }
            else if (words[0] == "key" && words.Length == 2)
            {
                // Enum.Parse is case-sensitive here, so "escape" throws ArgumentException,
                // reported by the catch.
                Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                EngineLoop.Run(EngineLoop.frameLength);
            }
            else
            {
                Click(words);
                EngineLoop.Run(EngineLoop.frameLength);
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
        {
            Console.WriteLine("Cannot read: " + e.Message);
        }
        PrintScreen();
    }

    static void Click(string[] words)
    {
        // GameObject.Find skips inactive objects, and a one-word line has no member, so target
        // stays null.
        var target = words.Length > 1 ? GameObject.Find(words[0]) : null;
        // Only SetActive gets this fallback, and when several children share the name the first
        // one found wins.
        if (target == null && words.Length > 1 && words[1] == "SetActive")
        {
            // An inactive object is reached through its active parent, as a button there would.
            target = UnityEngine.Object.FindObjectsOfType<Transform>().SelectMany(t => Enumerable.Range(0, t.childCount).Select(t.GetChild))
                .Select(t => t.gameObject).FirstOrDefault(o => o.name == words[0]);
        }
        if (target == null)
        {
            Console.WriteLine("No active object named " + words[0] + ", or no member given");
            return;
        }
        string member = words[1];
        var args = words.Skip(2).ToArray();
        // bool.Parse accepts true or false in any case; any other word throws FormatException to
        // Execute's catch.
        if (member == "SetActive" && args.Length == 1)
        {
            target.SetActive(bool.Parse(args[0]));
            return;
        }
        // Components are tried in order and the first with a usable member takes the command; a
        // method wins over a field, a field over a property.
        foreach (var component in target.GetComponents<Component>())
        {
            var type = component.GetType();
            // A method fits when the word count lies between its required and total parameter
            // counts, so optional trailing parameters may be left out.
            var method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == member && args.Length <= m.GetParameters().Length && args.Length >= m.GetParameters().Count(p => !p.IsOptional));
            var field = type.GetField(member);
            var property = type.GetProperty(member);
            try
            {
                if (method != null)
                {
                    var parameters = method.GetParameters();
                    // Missing trailing arguments take the parameter's declared default.
                    var values = parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
                    var result = method.Invoke(method.IsStatic ? null : component, values);
                    // A non-void result prints after "= ", e.g. "= 500" from GetCash.
                    if (method.ReturnType != typeof(void))
                    {
                        Console.WriteLine("= " + result);
                    }
                    return;
                }
                // Fields and properties take exactly one value; a read-only property is skipped.
                if (field != null && args.Length == 1)
                {
                    field.SetValue(component, Convert(args[0], field.FieldType));
                    return;
                }
                if (property != null && property.CanWrite && args.Length == 1)
                {
                    property.SetValue(component, Convert(args[0], property.PropertyType));
                    return;
                }
            }
            catch (TargetInvocationException e)
            {
                // The invoked method's own exception arrives wrapped; only the inner one is
                // printed and the command stops there.
                Console.WriteLine(e.InnerException);
                return;
            }
        }
        // Reached when no component on the object matched, e.g. with a wrong argument count.
        Console.WriteLine(words[0] + " has no member " + member + " taking " + args.Length + " argument(s)");
    }

    // A word read as the parameter's type: a number, bool, enum, string, or an object's name.
    static object Convert(string word, Type type)
    {
        // GameObject and Component parameters are looked up by name among active objects, and a
        // missing one becomes null rather than an error; a Component gets the first component of
        // that type on the object.
        if (type == typeof(GameObject))
        {
            return GameObject.Find(word);
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            var gameObject = GameObject.Find(word);
            return gameObject == null ? null : gameObject.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
        }
        if (type.IsEnum)
        {
            return Enum.Parse(type, word);
        }
        // object parameters get the word itself; other types go through ChangeType with invariant
        // culture, e.g. "1.5" to float, and bad text throws FormatException.
        return type == typeof(object) ? word : System.Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    /// <summary>Prints every active object under each canvas, indented, with its text where it has one.</summary>
    public static void PrintScreen()
    {
        // Each canvas is printed as its own tree, including the dialogue canvas made in Splash.
        foreach (var canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
        {
            Print(canvas.transform, 0);
        }
        Console.WriteLine();
    }

    static void Print(Transform transform, int depth)
    {
        // Two spaces of indent per level of depth.
        var line = new StringBuilder(new string(' ', depth * 2) + transform.gameObject.name);
        var text = transform.GetComponent<Text>();
        var image = transform.GetComponent<Image>();
        var dropdown = transform.GetComponent<Dropdown>();
        // Empty text is left out, though a set font is still shown.
        if (text != null && text.text != "")
        {
            line.Append(": " + text.text);
        }
        if (text != null && text.font != null)
        {
            line.Append(" [font " + text.font.name + "]");
        }
        if (image != null && image.sprite != null)
        {
            line.Append(" [sprite " + image.sprite.name + "]");
        }
        // Fill shows only below 1, e.g. [fill 0.00] for the empty loading bar.
        if (image != null && image.fillAmount < 1)
        {
            line.Append(" [fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + "]");
        }
        if (dropdown != null)
        {
            line.Append(" [value " + dropdown.value + "]");
        }
        // Rotation and scale appear only when off their defaults of 0 and 1.
        if (transform.eulerAngles.z != 0)
        {
            line.Append(" [rotation " + transform.eulerAngles.z.ToString("0.0", CultureInfo.InvariantCulture) + "]");
        }
        if (transform.localScale.x != 1)
        {
            line.Append(" [scale " + transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture) + "]");
        }
        Console.WriteLine(line);
        for (int i = 0; i < transform.childCount; i++)
        {
            // activeSelf is checked, so an inactive child and its whole subtree are left out even
            // if its own children are active.
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                Print(transform.GetChild(i), depth + 1);
            }
        }
    }
}
