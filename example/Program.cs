using System;
using System.Windows.Forms;
using LanroRen;

/// <summary>
/// Plays the editing tool's part: shows one attribute in the Attribute Editor
/// </summary>
static class Program
{
    [STAThread]
    static void Main()
    {
        hkAttribute attribute = new hkAttribute { DefaultValue = 0.5f };
        hkAttributeEditor editor = new hkAttributeEditor();
        editor.SetNode(attribute);
        Form form = new Form { Text = "Example", ClientSize = editor.Size };
        form.Controls.Add(editor);
        Application.Run(form);
        Console.WriteLine("DefaultValue: " + attribute.DefaultValue);
        Console.WriteLine("Undo steps: " + string.Join(", ", hkUndoSystem.Steps));
    }
}
