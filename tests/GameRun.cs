// Runs the example as a player does: typed commands in, what it prints out, one block a command
// (block 0 is the launch). Each run loads the game afresh, so no state is shared between runs,
// and keeps its preferences in a file of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class GameRun
{
    sealed class Fresh : AssemblyLoadContext
    {
        public Fresh() : base(true)
        {
        }

        protected override Assembly Load(AssemblyName name)
        {
            return name.Name is "example" or "Game" or "Stubs" ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
        }
    }

    sealed class Steps : TextReader
    {
        readonly Queue<object> steps;

        public Steps(IEnumerable<object> steps)
        {
            this.steps = new Queue<object>(steps);
        }

        public override string ReadLine()
        {
            while (steps.Count > 0)
            {
                object step = steps.Dequeue();
                if (step is Action action)
                {
                    action();
                    continue;
                }
                return (string)step;
            }
            return null;
        }
    }

    readonly Fresh context = new Fresh();

    /// <summary>The preferences file; a later run given the same one is the next launch.</summary>
    public readonly string Prefs;

    public GameRun(string prefs = null, string initialPrefs = null)
    {
        Prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid());
        if (initialPrefs != null)
        {
            File.WriteAllText(Prefs, initialPrefs.Replace(' ', '\n'));
        }
    }

    /// <summary>Commands, and actions run between them; returns the output of each command.</summary>
    public string[] Play(params object[] steps)
    {
        TextReader input = Console.In;
        TextWriter output = Console.Out;
        StringWriter printed = new StringWriter();
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Prefs);
        Console.SetIn(new Steps(steps));
        Console.SetOut(printed);
        try
        {
            context.LoadFromAssemblyName(new AssemblyName("example")).GetType("Program").GetMethod("Main").Invoke(null, null);
        }
        finally
        {
            Console.SetIn(input);
            Console.SetOut(output);
        }
        List<string> blocks = new List<string>();
        string block = "";
        foreach (string line in printed.ToString().Split('\n'))
        {
            block += line + "\n";
            if (line.StartsWith("screens: "))
            {
                blocks.Add(block);
                block = "";
            }
        }
        return blocks.ToArray();
    }

    /// <summary>Commands that start level n, its info dialog closed unless asked.</summary>
    public static string[] StartLevel(int n, bool closeInfo = true)
    {
        string[] start = { "click TapBtn", "click PlayBtn", "click Level" + n + "Btn", "click SelectionPlayBtn", "wait 6.1" };
        return closeInfo ? start.Append("click LevelInfoOkBtn").ToArray() : start;
    }

    /// <summary>Commands then more: one list of steps.</summary>
    public static object[] Then(string[] first, params object[] more)
    {
        return first.Cast<object>().Concat(more).ToArray();
    }

    /// <summary>An action that calls UIManager.ShowUIElement, as a script would.</summary>
    public Action Show(string screen)
    {
        return () =>
        {
            Assembly game = context.LoadFromAssemblyName(new AssemblyName("Game"));
            Type ui = game.GetType("UIManager");
            object manager = ui.GetProperty("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy).GetValue(null);
            ui.GetMethod("ShowUIElement").Invoke(manager, new[] { Enum.Parse(game.GetType("UIElementName"), screen) });
        };
    }

    /// <summary>Marks a store item paid, through the store stand-in.</summary>
    public void MarkPaid(string itemId)
    {
        context.LoadFromAssemblyName(new AssemblyName("Stubs")).GetType("Soomla.Store.StoreInventory").GetMethod("MarkPaid").Invoke(null, new object[] { itemId });
    }

    public string StoredPrefs()
    {
        return File.Exists(Prefs) ? File.ReadAllText(Prefs) : "";
    }

    public static string Screens(string block)
    {
        return block.Split('\n').Last(l => l.StartsWith("screens: "));
    }
}
