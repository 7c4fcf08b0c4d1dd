/*
 * Sets the static NoteDefines tables for note type 1 and draws notes on the editor and selection
 * canvases. It reads each canvas's private _notes dictionary by reflection to check the VectorLine
 * points, material, end cap and tail. Those statics are global, so every later user of type 1 sees
 * these values.
 */
using System.Collections;
using System.Reflection;
using UnityEngine;
using Vectrosity;
using Xunit;

public class NoteCanvasTests
{
    /// <summary>
    /// GetField returns null for a misspelt name, which makes GetValue throw
    /// NullReferenceException.
    /// </summary>
    static object Get(object o, string field) { return o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o); }

    [Fact]
    public void NotesDrawAsBarsWithTailsAndSelectionOutlines()
    {
        Material tap = new Material(Shader.Find("tap"));
        NoteDefines.noteLineHeight[1] = 8;
        NoteDefines.noteMaterials[1] = tap;
        NoteDefines.noteEndCaps[1] = "round";
        NoteDefines.tailMaterial = new Material(Shader.Find("tail"));
        NoteDefines.selectedMaterial = new Material(Shader.Find("selected"));

        EditorNoteCanvas canvas = new EditorNoteCanvas();
        EditorNote shortNote = new EditorNote { id = 1, noteType = 1, column = 2, starty = 100, endy = 100 };
        EditorNote longNote = new EditorNote { id = 2, noteType = 1, column = 0, starty = 100, endy = 160 };
        canvas.DrawNote(shortNote);
        canvas.DrawNote(longNote);
        IDictionary notes = (IDictionary)Get(canvas, "_notes");
        VectorLine body = (VectorLine)Get(notes[1], "vectorline");
        // Column 2 spans x 80–120. The bar sits at y 104, 4 above starty 100, which is half the
        // line height of 8.
        Assert.Equal(new[] { new Vector2(80, 104), new Vector2(120, 104) }, body.points2);
        Assert.Same(tap, body.material);
        Assert.Equal("round", body.endCap);
        // A note whose endy equals starty gets no tail.
        Assert.Null(Get(notes[1], "tail"));
        VectorLine tail = (VectorLine)Get(notes[2], "tail");
        Assert.Equal(new[] { new Vector2(20, 126), new Vector2(20, 180) }, tail.points2);

        longNote.endy = 100;
        // Redrawing after endy drops back to starty removes the existing tail.
        canvas.DrawNote(longNote);
        Assert.Null(Get(notes[2], "tail"));
        canvas.RemoveNote(1);
        Assert.False(notes.Contains(1));
        canvas.Clear();
        Assert.Empty(notes);

        SelectedNoteCanvas selection = new SelectedNoteCanvas();
        selection.DrawNote(shortNote);
        VectorLine outline = (VectorLine)((IDictionary)Get(selection, "_notes"))[1];
        // The outline is a closed rectangle over x 80–120 and y 100–120. Its fifth point repeats
        // the first.
        Assert.Equal(new[] { new Vector2(80, 100), new Vector2(80, 120), new Vector2(120, 120), new Vector2(120, 100), new Vector2(80, 100) }, outline.points2);
        shortNote.starty = 140; shortNote.endy = 140;
        selection.UpdateNote(shortNote);
        // UpdateNote moves the existing outline in place rather than adding a new entry.
        Assert.Equal(new Vector2(80, 140), outline.points2[0]);
    }
}
