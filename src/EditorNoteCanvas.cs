/*
 * Renders editor notes as Vectrosity lines and keeps one body line and an optional vertical tail
 * for each note id. DrawNote builds and draws lines for a new id, and passes a known id to
 * UpdateNote. UpdateNote moves, restyles and redraws the stored lines, and it adds or destroys the
 * tail when the note gains or loses length. Geometry comes from the base class's GetNoteRect,
 * cellHeight and drawTransform. Materials, thicknesses and end caps come from per-type NoteDefines
 * tables. RemoveNote and Clear destroy the lines before dropping their entries, and DrawAll
 * redraws whatever is stored.
 */
using UnityEngine;
using Vectrosity;
using System.Collections.Generic;
public class EditorNoteCanvas : NoteCanvasBase
{
    /// <summary>
    /// Keyed by note id, so drawing the same id twice updates one entry instead of stacking lines.
    /// </summary>
    Dictionary<int, GridPanelNote> _notes = new Dictionary<int, GridPanelNote>();

    public EditorNoteCanvas()
    {

    }

    public override void DrawNote(EditorNote note)
    {
        if (_notes.ContainsKey(note.id))
            UpdateNote(note);
        else
        {
            GridPanelNote gridPanelNote = new GridPanelNote();

            gridPanelNote.vectorline = CreateNoteBody(note);
            gridPanelNote.vectorline.Draw();

            // Only notes whose end lies beyond their start get a tail.
            if (note.endy > note.starty)
            {
                gridPanelNote.tail = CreateNoteTail(note);
                gridPanelNote.tail.Draw();
            }

            _notes[note.id] = gridPanelNote;
        }
    }

    public override void UpdateNote(EditorNote note)
    {

        GridPanelNote gridPanelNote;
        if (_notes.TryGetValue(note.id, out gridPanelNote))
        {
            float height = NoteDefines.noteLineHeight[note.noteType];
            Rect rect = GetNoteRect(note);

            // The body runs across the rect's width, centred half its thickness above rect.y, so
            // it covers rect.y to rect.y + height.
            gridPanelNote.vectorline.points2[0] = new Vector2(rect.x, rect.y + height / 2F);
            gridPanelNote.vectorline.points2[1] = new Vector2(rect.x + rect.width, rect.y + height / 2F);

            gridPanelNote.vectorline.material = NoteDefines.noteMaterials[note.noteType];

            string cap;
            // A type with no cap gets an empty cap, which clears any cap left over from the note's
            // previous type.
            if (!NoteDefines.noteEndCaps.TryGetValue(note.noteType, out cap))
                gridPanelNote.vectorline.endCap = string.Empty;
            else
                gridPanelNote.vectorline.endCap = cap;

            gridPanelNote.vectorline.Draw();



            if (note.endy > note.starty)
            {
                if (gridPanelNote.tail == null)
                    gridPanelNote.tail = CreateNoteTail(note);
                else
                {
                    float linePosX = rect.x + rect.width / 2F;
                    // This matches CreateNoteTail. For example, with rect.y 0, cellHeight 20 and
                    // height 6, the tail starts at 24 and ends at rect.y + rect.height.
                    float linePosY = rect.y + cellHeight - 2F + height;
                    gridPanelNote.tail.points2[0] = new Vector2(linePosX, linePosY);

                    gridPanelNote.tail.points2[1] = new Vector2(linePosX, rect.y + rect.height);
                }
                gridPanelNote.tail.Draw();


            }
            else
            {
                // Destroying the tail and nulling it lets a later update recreate it if the note
                // regains length.
                if (gridPanelNote.tail != null)
                {
                    VectorLine.Destroy(ref gridPanelNote.tail);
                    gridPanelNote.tail = null;
                }

            }
        }
    }

    public override void RemoveNote(int noteId)
    {
        GridPanelNote gridPanelNote;
        if (_notes.TryGetValue(noteId, out gridPanelNote))
        {
            VectorLine.Destroy(ref gridPanelNote.vectorline);
            VectorLine.Destroy(ref gridPanelNote.tail);

            _notes.Remove(noteId);
        }
    }

    public override void Clear()
    {
        // Destroy works through a local copy, so the dictionary is not modified during the loop,
        // and all entries are dropped together afterwards.
        foreach (var kvp in _notes)
        {
            GridPanelNote gridPanelNote = kvp.Value;
            VectorLine.Destroy(ref gridPanelNote.vectorline);

            if (gridPanelNote.tail != null)
                VectorLine.Destroy(ref gridPanelNote.tail);
        }
        _notes.Clear();
    }

    public override void DrawAll()
    {
        foreach (var kvp in _notes)
        {
            kvp.Value.vectorline.Draw();

            if (kvp.Value.tail != null)
                kvp.Value.tail.Draw();
        }
    }

    private VectorLine CreateNoteBody(EditorNote note)
    {
        Material mat;
        // A note type with no material gets no body line.
        if (!NoteDefines.noteMaterials.TryGetValue(note.noteType, out mat))
            return null;

        float height = NoteDefines.noteLineHeight[note.noteType];
        VectorLine vectorline = new VectorLine("editorNote", new Vector2[2], mat, height);
        vectorline.drawTransform = drawTransform;

        Rect rect = GetNoteRect(note);

        vectorline.points2[0] = new Vector2(rect.x, rect.y + height / 2F);

        vectorline.points2[1] = new Vector2(rect.x + rect.width, rect.y + height / 2F);

        vectorline.drawDepth = 100001;

        string cap;
        if (NoteDefines.noteEndCaps.TryGetValue(note.noteType, out cap))
            vectorline.endCap = cap;

        return vectorline;
    }

    private VectorLine CreateNoteTail(EditorNote note)
    {
        Rect rect = GetNoteRect(note);

        float linePosX = rect.x + rect.width / 2F;
        float linePosY = rect.y + cellHeight - 2F;

        return new VectorLine("tail", new Vector2[2], NoteDefines.tailMaterial, NoteDefines.tailLineHeight)
        {
            drawTransform = drawTransform,
            points2 =
            {
                [0] = new Vector2(linePosX, linePosY  + NoteDefines.noteLineHeight[note.noteType]),
                [1] = new Vector2(linePosX, rect.y + rect.height)
            }
        };
    }

    /// <summary>
    /// Holds the lines for one note, and the tail stays null while the note has no length.
    /// </summary>
    class GridPanelNote
    {
        public VectorLine vectorline;
        public VectorLine tail;
    }


}
