// The runner: does the host's part of the engine. It builds the scene from typed commands, one a line
// (from the file given as argument, else standard input), runs the player loop and prints what it is asked.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Broad lookup for paths and call: instance and static, public and non-public, with
    /// FlattenHierarchy so public and protected statics of base classes are found too.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;
    /// <summary>
    /// game is the assembly holding the scripts (found through AudioManager), engine the one
    /// holding the engine types; type searches list game types first, so a game type hides an
    /// engine type of the same name.
    /// </summary>
    static readonly Assembly game = typeof(AudioManager).Assembly, engine = typeof(Object).Assembly;
    /// <summary>
    /// Element types for which NewValue gives an empty array or List one blank element instead of
    /// none; subclasses count too, so a Texture2D is art.
    /// </summary>
    static readonly Type[] artTypes = { typeof(Sprite), typeof(AudioClip), typeof(Material), typeof(Texture) };

    public static int Main(string[] args)
    {
        // Both the default for new threads and the current thread use the invariant culture, so
        // numbers in commands parse and print with '.' whatever the machine locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string line;
        // Stops at end of input or as soon as a command sets Engine.quit; the lines after that are
        // not run.
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are comments.
            if (line == "" || line.StartsWith("#")) continue;
            try
            {
                Run(line);
            }
            catch (Exception ex)
            {
                // Calls through reflection wrap the script's own exception, so it is unwrapped to
                // report the real type and message; a failing command prints one error line and
                // the next line still runs.
                if (ex is TargetInvocationException t) ex = t.InnerException;
                Console.WriteLine($"error: {line}: {ex.GetType().Name}: {ex.Message}");
            }
            // Runs after every command, including one that threw.
            Engine.FlushDestroyed();
        }
        // Before exit it waits up to ten seconds for web requests still being sent, then writes
        // the prefs; the exit code is 0 even when commands failed.
        UnityEngine.Networking.UnityWebRequest.WaitForSent(TimeSpan.FromSeconds(10));
        PlayerPrefs.Save();
        return 0;
    }

    static void Run(string line)
    {
        // The first word is the command and the rest its argument text: for "set Shop.price 2.5"
        // w[0] is "set", rest is "Shop.price 2.5" and a holds "Shop.price" and "2.5". Blank lines
        // never reach here, so w[0] exists.
        string[] w = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string rest = w.Length > 1 ? w[1].Trim() : "";
        string[] a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // add, set and fill build and wire the scene while it sleeps; any other command wakes it
        // first, so values set after an add are in place before Awake.
        if (w[0] != "add" && w[0] != "set" && w[0] != "fill") Wake();
        switch (w[0])
        {
            // add TYPE [NAME]: NAME defaults to the type's name, and an object already bearing
            // that name gets the component too, so "add Rigidbody Car" after "add RearWheelDrive
            // Car" puts both on one object.
            case "add": Add(FindType(a[0]), a.Length > 1 ? a[1] : a[0], true); break;
            // fill PATH N [TYPE] appends N new elements to a list or array field.
            case "fill": Fill(a[0], int.Parse(a[1]), a.Length > 2 ? FindType(a[2]) : null); break;
            // The value is everything after the path, so it may contain spaces.
            case "set": Set(a[0], rest.Substring(a[0].Length).Trim()); break;
            case "call": Call(rest); break;
            case "frames": Engine.Run(int.Parse(a[0])); break;
            // Seconds become frames: divide by the frame's delta, or by frameTime while time is
            // stopped, and round up. The 1e-4 keeps float error from adding a frame: 1 second at
            // 0.02 is 50 frames even if the quotient comes out 50.000001.
            case "wait": Engine.Run((int)Math.Ceiling(float.Parse(a[0]) / (Time.timeScale > 0 ? Time.deltaTime : Time.frameTime) - 1e-4)); break;
            case "key": Input.Tap(ParseKey(a[0])); break;
            case "hold": Input.Hold(ParseKey(a[0])); break;
            case "release": Input.Release(ParseKey(a[0])); break;
            case "mouse": Input.Click(int.Parse(a[0])); break;
            // Everything before the last space is the name and the last word the value: "axis
            // Mouse X 0.5" sets axes["Mouse X"] to 0.5.
            case "axis": Input.axes[rest.Substring(0, rest.LastIndexOf(' ')).Trim()] = float.Parse(a[a.Length - 1]); break; // a name may have spaces: Mouse X
            // look PATH aims Physics.lookTarget at that object's collider, adding one if it has
            // none; look none clears it.
            case "look": Physics.lookTarget = rest == "none" ? null : ColliderOf(Resolve(rest)); break;
            // enter A B sends OnTriggerEnter to each component on A's object with B's collider,
            // adding a BoxCollider to B if it has none.
            case "enter": Message(a[0], "OnTriggerEnter", ColliderOf(Resolve(a[1]))); break;
            case "exit": Message(a[0], "OnTriggerExit", ColliderOf(Resolve(a[1]))); break;
            // The Collision carries only the collider.
            case "collide": Message(a[0], "OnCollisionEnter", new Collision { collider = ColliderOf(Resolve(a[1])) }); break;
            case "seed": UnityEngine.Random.InitState(int.Parse(a[0])); break;
            case "print": Print(Resolve(rest)); break;
            case "prefs":
                // Ordinal key order makes the listing the same on every run.
                foreach (var kv in PlayerPrefs.All.OrderBy(k => k.Key, StringComparer.Ordinal)) Console.WriteLine($"{kv.Key} = {Show(kv.Value)}");
                break;
            default: throw new ArgumentException("unknown command " + w[0]);
        }
    }

    /// <summary>
    /// Key names match KeyCode names ignoring case: "space" gives KeyCode.Space.
    /// </summary>
    static KeyCode ParseKey(string k) => (KeyCode)Enum.Parse(typeof(KeyCode), k, true);

    /// <summary>
    /// Matches the short or the full name; the first match wins, game types before engine types; no
    /// match throws.
    /// </summary>
    static Type FindType(string name) =>
        game.GetTypes().Concat(engine.GetTypes()).FirstOrDefault(t => t.Name == name || t.FullName == name)
        ?? throw new ArgumentException("no type " + name);

    // What add builds wakes (Awake, OnEnable) at the first command that is not add, set or fill, as a loaded scene does.
    static readonly List<GameObject> asleep = new List<GameObject>();

    /// <summary>
    /// Iterates a copy because activating an object runs its scripts' code.
    /// </summary>
    static void Wake()
    {
        foreach (GameObject g in asleep.ToList()) g.SetActive(true);
        asleep.Clear();
    }

    // A new GameObject (or the named one) with the component; its empty serialized fields are filled as a scene
    // would fill them before it wakes.
    static Component Add(Type type, string name, bool existing = false)
    {
        // Only add passes existing; the component then goes on the last object of that name, which
        // is already awake if an earlier command woke it.
        GameObject go = existing ? Engine.objects.LastOrDefault(g => g.name == name) : null;
        if (go == null)
        {
            go = new GameObject(name);
            // Queued inactive so the set and fill commands that follow reach it before it wakes.
            go.SetActive(false);
            asleep.Add(go);
        }
        // Every GameObject already has its transform, so asking for one returns it instead of
        // adding a second.
        if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
        return Engine.AddComponent(go, type, FillFields);
    }

    static IEnumerable<FieldInfo> SerializedFields(Type t)
    {
        // Climbs from the type through its base classes while they belong to the game, taking each
        // level's own public instance fields that are neither readonly nor [NonSerialized];
        // private fields are not included.
        for (; t != null && t.Assembly == game; t = t.BaseType)
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute))) yield return f;
    }

    static void FillFields(Component c)
    {
        foreach (FieldInfo f in SerializedFields(c.GetType()))
        {
            // Fields that already hold a value are kept; a value-type field boxes to a non-null
            // value, so ints, floats, bools and vectors are never touched.
            if (f.GetValue(c) != null) continue;
            // The value is named after the owner's object and the field, e.g. "Player.healthBar";
            // shared is true, so game components come from the scene's single instance.
            object v = NewValue(f.FieldType, c.gameObject.name + "." + f.Name, true);
            if (v != null) f.SetValue(c, v);
        }
    }

    static bool IsArt(Type t) => artTypes.Any(a => a.IsAssignableFrom(t));

    // The value a scene gives an empty field: the scene's one object of a game type, a blank engine object, empty lists.
    static object NewValue(Type t, string name, bool shared)
    {
        if (t == typeof(string)) return "";
        // A GameObject field gets a new active object of its own, not queued in asleep.
        if (t == typeof(GameObject)) return new GameObject(name);
        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract)
        {
            // A shared game component is the first exact-type instance in the scene, else one
            // added on a new object named after the type, so every empty AudioManager field points
            // at one AudioManager.
            if (shared && t.Assembly == game)
                return Engine.objects.SelectMany(g => g.components).FirstOrDefault(c => c.GetType() == t && c != null) ?? Add(t, t.Name);
            // Unshared: a game component gets its own sleeping object via Add, an engine Transform
            // the transform of a new object, and any other engine component is added to a new
            // object.
            return t.Assembly == game ? Add(t, name) : typeof(Transform).IsAssignableFrom(t) ? new GameObject(name).transform : new GameObject(name).AddComponent(t);
        }
        // Other engine objects such as an AudioClip or Material are created blank under the given
        // name.
        if (typeof(Object).IsAssignableFrom(t) && !t.IsAbstract)
        {
            var o = (Object)Activator.CreateInstance(t);
            o.name = name;
            return o;
        }
        // Arrays start empty, except art elements: an AudioClip[] field "clips" on Player gets one
        // blank clip named "Player.clips[0]".
        if (t.IsArray)
        {
            Type e = t.GetElementType();
            var arr = Array.CreateInstance(e, IsArt(e) ? 1 : 0);
            if (arr.Length == 1) arr.SetValue(NewValue(e, name + "[0]", false), 0);
            return arr;
        }
        if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
        {
            var list = (IList)Activator.CreateInstance(t);
            Type e = t.GetGenericArguments()[0];
            if (IsArt(e)) list.Add(NewValue(e, name + "[0]", false));
            return list;
        }
        // Plain serializable classes with a parameterless constructor are created with defaults;
        // delegates are left out, and anything else returns null so the field keeps its value.
        if (t.IsClass && t.IsSerializable && t.GetConstructor(Type.EmptyTypes) != null && !typeof(Delegate).IsAssignableFrom(t))
            return Activator.CreateInstance(t);
        return null;
    }

    static void Fill(string path, int n, Type type)
    {
        (object owner, MemberInfo m, int index) = Locate(path);
        // The last segment must name a field or property; an element such as items[2] is refused.
        if (index >= 0) throw new ArgumentException("fill takes a field, not an element");
        Type ft = TypeOf(m);
        Type e = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
        // Elements are named from the last segment plus their index, counting on from the current
        // length: fill Shop.items 2 on a one-element array names them items1 and items2.
        string baseName = path.Split('.').Last();
        object Element(int i)
        {
            string name = baseName + i;
            // With a component TYPE each element gets its own new object; when the list holds
            // GameObjects the object is stored instead of the component.
            if (type != null && typeof(Component).IsAssignableFrom(type))
            {
                Component c = type.Assembly == game ? Add(type, name) : new GameObject(name).AddComponent(type);
                return e == typeof(GameObject) ? c.gameObject : c;
            }
            // Built unshared, so game components here do not reuse the scene's instance.
            return NewValue(type ?? e, name, false);
        }
        object old = Get(owner, m);
        if (ft.IsArray)
        {
            // Arrays cannot grow, so a longer copy keeping the old elements replaces the field; a
            // null field counts as empty.
            var oldArr = (Array)old ?? Array.CreateInstance(e, 0);
            var arr = Array.CreateInstance(e, oldArr.Length + n);
            Array.Copy(oldArr, arr, oldArr.Length);
            for (int i = 0; i < n; i++) arr.SetValue(Element(oldArr.Length + i), oldArr.Length + i);
            SetMember(owner, m, arr);
        }
        else
        {
            // A list grows in place, or a new one is made for a null field; writing it back stores
            // that new list.
            var list = (IList)old ?? (IList)Activator.CreateInstance(ft);
            int start = list.Count;
            for (int i = 0; i < n; i++) list.Add(Element(start + i));
            SetMember(owner, m, list);
        }
    }

    // PATH: Type.field.field[2].field, from the scene's object of that type or from an object's NAME.
    static List<string> Segments(string path)
    {
        var segs = new List<string>();
        foreach (string part in path.Split('.'))
        {
            int b = part.IndexOf('[');
            segs.Add(b < 0 ? part : part.Substring(0, b));
            // Each [n] becomes its own segment: "Shop.items[2].price" gives Shop, items, [2],
            // price.
            for (; b >= 0; b = part.IndexOf('[', b + 1)) segs.Add(part.Substring(b, part.IndexOf(']', b) - b + 1));
        }
        // Drops the empty name left by a part that starts with '['.
        return segs.Where(s => s != "").ToList();
    }

    static object Root(string name)
    {
        // Lookup order: a component whose type has this short name (first in the scene, subclasses
        // included), then the last object with this name, then the type itself for static members.
        Type t = game.GetTypes().Concat(engine.GetTypes()).FirstOrDefault(x => x.Name == name);
        Component found = t == null || !typeof(Component).IsAssignableFrom(t) ? null
            : Engine.objects.SelectMany(g => g.components).FirstOrDefault(c => t.IsInstanceOfType(c) && c != null);
        return (object)found ?? (object)Engine.objects.LastOrDefault(g => g.name == name) ?? t
            ?? throw new ArgumentException("no object or type " + name);
    }

    static object Step(object cur, string seg)
    {
        if (seg.StartsWith("["))
        {
            int i = int.Parse(seg.Trim('[', ']'));
            return cur is IList l ? l[i] : throw new ArgumentException("not a list");
        }
        if (cur is GameObject g)
        {
            // On a GameObject a segment naming a component type picks its first component of that
            // type, as in Car.Rigidbody.mass.
            Type ct = game.GetTypes().Concat(engine.GetTypes()).FirstOrDefault(x => x.Name == seg && typeof(Component).IsAssignableFrom(x));
            if (ct != null) return g.components.FirstOrDefault(c => ct.IsInstanceOfType(c)) ?? throw new ArgumentException($"{g.name} has no {seg}");
        }
        return Get(cur, Member(cur, seg));
    }

    static MemberInfo Member(object cur, string seg)
    {
        // A Type stands for its static members; a null met on the path throws, naming the segment
        // it stopped before.
        Type t = cur as Type ?? cur?.GetType() ?? throw new NullReferenceException("null before ." + seg);
        // Fields are tried before properties of the same name.
        return (MemberInfo)t.GetField(seg, Members) ?? t.GetProperty(seg, Members) ?? throw new ArgumentException($"{t.Name} has no {seg}");
    }

    static object Get(object owner, MemberInfo m) =>
        m is FieldInfo f ? f.GetValue(owner is Type ? null : owner) : ((PropertyInfo)m).GetValue(owner is Type ? null : owner);

    static Type TypeOf(MemberInfo m) => m is FieldInfo f ? f.FieldType : ((PropertyInfo)m).PropertyType;

    static void SetMember(object owner, MemberInfo m, object v)
    {
        if (m is FieldInfo f) f.SetValue(owner is Type ? null : owner, v);
        else ((PropertyInfo)m).SetValue(owner is Type ? null : owner, v);
    }

    static object Resolve(string path)
    {
        List<string> segs = Segments(path);
        object cur = Root(segs[0]);
        foreach (string s in segs.Skip(1)) cur = Step(cur, s);
        return cur;
    }

    // The owner and member (or list index) that the last segment of PATH names.
    static (object owner, MemberInfo m, int index) Locate(string path)
    {
        List<string> segs = Segments(path);
        object cur = Root(segs[0]);
        // Steps through every segment but the first and last, leaving cur as the owner of the last
        // one.
        foreach (string s in segs.Skip(1).Take(segs.Count - 2)) cur = Step(cur, s);
        string last = segs.Last();
        // A trailing [n] returns the list itself as owner, with the index and no member.
        if (last.StartsWith("[")) return (cur, null, int.Parse(last.Trim('[', ']')));
        return (cur, Member(cur, last), -1);
    }

    static void Set(string path, string text)
    {
        (object owner, MemberInfo m, int index) = Locate(path);
        if (index >= 0)
        {
            // Writes the element in place inside the existing array or list.
            var list = (IList)owner;
            Type e = list.GetType().IsArray ? list.GetType().GetElementType() : list.GetType().GetGenericArguments()[0];
            list[index] = Parse(text, e);
        }
        else SetMember(owner, m, Parse(text, TypeOf(m)));
    }

    static object Parse(string text, Type t)
    {
        if (text == "null") return null;
        // Surrounding double quotes are stripped, so a quoted null is the four-letter text rather
        // than a null reference.
        if (t == typeof(string)) return text.Length >= 2 && text.StartsWith("\"") && text.EndsWith("\"") ? text.Substring(1, text.Length - 2) : text;
        // Enums accept "Dir.Left" or "left": only the part after the last dot counts, and case is
        // ignored.
        if (t.IsEnum) return Enum.Parse(t, text.Contains('.') ? text.Split('.').Last() : text, true);
        if (t == typeof(bool)) return bool.Parse(text);
        // A trailing f is dropped so "1.5f" parses as in C# source.
        if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(text.TrimEnd('f', 'F'), t, CultureInfo.InvariantCulture);
        if (t == typeof(Vector3) || t == typeof(Vector2))
        {
            // Parentheses and f suffixes are optional; a Vector3 given two numbers gets z = 0.
            float[] p = text.Trim('(', ')').Split(',').Select(x => float.Parse(x.Trim().TrimEnd('f'))).ToArray();
            return t == typeof(Vector3) ? new Vector3(p[0], p[1], p.Length > 2 ? p[2] : 0) : (object)new Vector2(p[0], p[1]);
        }
        if (t == typeof(UnityEngine.EventSystems.PointerEventData)) return new UnityEngine.EventSystems.PointerEventData { delta = (Vector2)Parse(text, typeof(Vector2)) };
        // A listener wired in the scene (e.g. a UnityEvent's): PATH.Method
        if (typeof(Delegate).IsAssignableFrom(t)) return Delegate.CreateDelegate(t, Resolve(text.Substring(0, text.LastIndexOf('.'))), text.Substring(text.LastIndexOf('.') + 1));
        // Any other type is read as a path, converting between a GameObject and its first matching
        // component when the target wants the other.
        object o = Resolve(text);
        if (t == typeof(GameObject) && o is Component c) return c.gameObject;
        if (typeof(Component).IsAssignableFrom(t) && o is GameObject g) return g.components.First(t.IsInstanceOfType);
        return o;
    }

    static List<string> SplitArgs(string s)
    {
        var args = new List<string>();
        int depth = 0, start = 0;
        bool quoted = false;
        for (int i = 0; i < s.Length; i++)
        {
            char ch = s[i];
            // Quotes toggle a string, brackets nest, and only commas outside both split: (1, 2),
            // "a,b", 3 gives three arguments, quotes kept for Parse to strip.
            if (ch == '"') quoted = !quoted;
            else if (!quoted && (ch == '(' || ch == '[')) depth++;
            else if (!quoted && (ch == ')' || ch == ']')) depth--;
            else if (!quoted && depth == 0 && ch == ',')
            {
                args.Add(s.Substring(start, i - start).Trim());
                start = i + 1;
            }
        }
        if (s.Trim() != "") args.Add(s.Substring(start).Trim());
        return args;
    }

    // call PATH(ARGS): a method, as a UI button or another script would call it.
    static void Call(string text)
    {
        // The path runs up to the first '(' and the arguments up to the last ')'; the part after
        // the path's last dot is the method name.
        int open = text.IndexOf('(');
        string path = text.Substring(0, open).Trim();
        List<string> args = SplitArgs(text.Substring(open + 1, text.LastIndexOf(')') - open - 1));
        int dot = path.LastIndexOf('.');
        object target = Resolve(path.Substring(0, dot));
        string method = path.Substring(dot + 1);
        Type t = target as Type ?? target.GetType();
        // Picks the first method of that name with at least as many parameters as arguments whose
        // extra parameters all have defaults; overloads are tried in reflection's order, not by
        // best fit.
        MethodInfo mi = t.GetMethods(Members).Where(x => x.Name == method)
            .FirstOrDefault(x => x.GetParameters().Length >= args.Count && x.GetParameters().Skip(args.Count).All(p => p.HasDefaultValue))
            ?? throw new ArgumentException($"{t.Name} has no {method} taking {args.Count} arguments");
        ParameterInfo[] ps = mi.GetParameters();
        object[] values = ps.Select((p, i) => i < args.Count ? Parse(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        object result;
        try
        {
            result = mi.Invoke(target is Type ? null : target, values);
        }
        catch (TargetInvocationException ex)
        {
            // An exception inside the method goes to Engine.Report under Type.method and prints no
            // error line.
            Engine.Report(ex.InnerException, t.Name + "." + method);
            return;
        }
        // Results are printed except for void methods and IEnumerator returns.
        if (mi.ReturnType != typeof(void) && !(result is IEnumerator)) Console.WriteLine(Show(result));
    }

    static Collider ColliderOf(object o)
    {
        GameObject g = o as GameObject ?? ((Component)o).gameObject;
        // A BoxCollider is added when the object has none and stays on it afterwards.
        return g.GetComponent<Collider>() ?? g.AddComponent<BoxCollider>();
    }

    static void Message(string path, string method, object arg)
    {
        object o = Resolve(path);
        GameObject g = o as GameObject ?? ((Component)o).gameObject;
        // Iterates a copy because a handler may add or remove components.
        foreach (Component c in g.components.ToList()) Engine.Call(c, method, arg);
    }

    static string Show(object v)
    {
        switch (v)
        {
            case null: return "null";
            case string s: return s;
            case float f: return f.ToString(CultureInfo.InvariantCulture);
            // A destroyed engine object compares equal to null while the reference is not, so it
            // is caught before the cases that read its name.
            case Object o when o == null: return "null (destroyed)";
            case GameObject g: return $"{g.name} (GameObject, {(g.activeSelf ? "active" : "inactive")})";
            case Object o: return $"{o.name} ({o.GetType().Name})";
            case IDictionary d: return "{" + string.Join(", ", d.Keys.Cast<object>().Select(k => k + ": " + Show(d[k]))) + "}";
            case IList l when !(v is string): return "[" + string.Join(", ", l.Cast<object>().Select(Show)) + "]";
            default: return Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }

    // print PATH: a value, or an object's public fields and properties one a line.
    static void Print(object v)
    {
        // Plain values, collections, Vector3 and types print on one line.
        if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum || v is IList || v is IDictionary || v is Vector3 || v is Type)
        {
            Console.WriteLine(Show(v));
            return;
        }
        Console.WriteLine(Show(v));
        if (v is GameObject g)
        {
            foreach (Component c in g.components) Console.WriteLine($"  component {c.GetType().Name}");
            return;
        }
        Type t = v.GetType();
        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
            Console.WriteLine($"  {f.Name} = {Show(f.GetValue(v))}");
        // Engine types also list public properties, skipping indexers and those declared on
        // Component or Object such as name and gameObject.
        if (t.Assembly == engine)
            foreach (PropertyInfo p in t.GetProperties(BindingFlags.Instance | BindingFlags.Public).Where(p => p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(Object)))
                Console.WriteLine($"  {p.Name} = {Show(p.GetValue(v))}");
    }
}
