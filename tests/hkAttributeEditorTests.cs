/*
 * Drives an hkAttributeEditor and the spinner it holds without showing a window. The tests check
 * that showing a node records no undo step, that one edit writes DefaultValue as one named step,
 * that nodes of other types are refused, and that drags obey Slop and the limits. Mouse input
 * reaches the spinner's text box by invoking its protected On... methods through reflection.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using CustomControls;
using LanroRen;
using Xunit;

public class hkAttributeEditorTests
{
    hkAttribute m_attribute = new hkAttribute { DefaultValue = 1.25f };
    hkAttributeEditor m_editor = new hkAttributeEditor();
    hkSpinnerControl m_spinner;

    public hkAttributeEditorTests()
    {
        // Steps is static and outlives each test instance, so it is emptied first.
        hkUndoSystem.Steps.Clear();
        m_spinner = (hkSpinnerControl)m_editor.Controls["spinner"];
        m_editor.CreateControl();
        m_editor.SetNode(m_attribute);
    }

    /// <summary>
    /// Raises a control's event through its protected On... method, as Windows Forms does
    /// </summary>
    static void Raise(Control control, string method, EventArgs e)
    {
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    void Mouse(string method, int x)
    {
        // Targets Controls[1], the box whose mouse events the spinner handles.
        Raise(m_spinner.Controls[1], method, new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0));
    }

    [Fact]
    public void ShowingAnAttributeRecordsNoStep()
    {
        Assert.Equal("1.25", m_spinner.Text);
        m_attribute.DefaultValue = 2;
        m_editor.SetNode(m_attribute);
        Assert.Equal("2.00", m_spinner.Text);
        Assert.Empty(hkUndoSystem.Steps);
    }

    [Fact]
    public void EditingTheValueSetsTheAttributeAsOneStep()
    {
        m_spinner.Value = 2.5m;
        Assert.Equal(2.5f, m_attribute.DefaultValue);
        Assert.Equal(new[] { "Attribute Default Value Changed" }, hkUndoSystem.Steps);
    }

    [Fact]
    public void AnEqualValueRecordsNoStep()
    {
        // Raises ValueChanged with the value unchanged.
        Raise(m_spinner, "OnValueChanged", EventArgs.Empty);
        Assert.Empty(hkUndoSystem.Steps);
    }

    [Fact]
    public void ANodeOfAnotherTypeIsNotTaken()
    {
        // SetNode's type check refuses the string, so the spinner still edits m_attribute.
        m_editor.SetNode("not an attribute");
        m_spinner.Value = 2.5m;
        Assert.Equal(2.5f, m_attribute.DefaultValue);
    }

    [Fact]
    public void EndGroupMustCloseTheOpenGroup()
    {
        hkUndoSystem.BeginGroup("a");
        Assert.Throws<InvalidOperationException>(() => hkUndoSystem.EndGroup("b"));
        Assert.Empty(hkUndoSystem.Steps);
    }

    [Fact]
    public void DragPastSlopMovesByRangeOverSensitivityAndRaisesOnRelease()
    {
        int raised = 0;
        m_spinner.ValueChanged += (s, e) => raised++;
        Mouse("OnMouseDown", 100);
        // dx 3 is within Slop, so no drag starts and nothing is raised.
        Mouse("OnMouseMove", 103);
        Assert.Equal(0, raised);
        Mouse("OnMouseMove", 110);
        // dx 10 from 1.25 lands on 1.28 after rounding to two places.
        Assert.Equal(1.28m, m_spinner.Value);
        Mouse("OnMouseUp", 110);
        // One raise comes from the move's Value change, the other from the release.
        Assert.Equal(2, raised);
        Assert.Equal(1.28f, m_attribute.DefaultValue);
    }

    [Fact]
    public void DragStopsAtTheLimit()
    {
        m_attribute.DefaultValue = 499.9f;
        m_editor.SetNode(m_attribute);
        Mouse("OnMouseDown", 0);
        Mouse("OnMouseMove", 350);
        // 350 pixels would pass the limit, so Value stops at Maximum.
        Assert.Equal(500m, m_spinner.Value);
    }
}
