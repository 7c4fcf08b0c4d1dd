using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A note of the chart editor: its column, its type, and the grid rows it starts and ends on (in
/// pixels, growing with time). A note whose end lies past its start is a long note.
/// </summary>
public class EditorNote
{
    public int id;
    public int noteType;
    public int column;
    public float starty;
    public float endy;
}

/// <summary>
/// What each note type looks like: line height, material and end cap, plus the long-note tail and
/// the selection outline. The editor fills them when it loads its materials.
/// </summary>
public static class NoteDefines
{
    public static Dictionary<int, float> noteLineHeight = new Dictionary<int, float>();
    public static Dictionary<int, Material> noteMaterials = new Dictionary<int, Material>();
    public static Dictionary<int, string> noteEndCaps = new Dictionary<int, string>();
    public static Material tailMaterial;
    public static float tailLineHeight = 4f;
    public static Material selectedMaterial;
}

/// <summary>
/// A layer of the chart editor that draws notes on the grid.
/// </summary>
public abstract class NoteCanvasBase
{
    /// <summary>The transform the lines are drawn in.</summary>
    public Transform drawTransform;
    public float cellWidth = 40f;
    public float cellHeight = 20f;

    public abstract void DrawNote(EditorNote note);
    public abstract void UpdateNote(EditorNote note);
    public abstract void RemoveNote(int noteId);
    public abstract void Clear();
    public abstract void DrawAll();

    /// <summary>
    /// The grid cells a note covers: its column, from its start row through the cell of its end
    /// row.
    /// </summary>
    public Rect GetNoteRect(EditorNote note)
    {
        return new Rect(note.column * cellWidth, note.starty, cellWidth, note.endy - note.starty + cellHeight);
    }
}
