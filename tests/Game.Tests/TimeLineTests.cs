/*
 * Tests the timeline widget through its public API, simulated mouse input and reflection. Make
 * resets the engine and builds the standard widget: an 800x300, 60-tick timeline at (100, 50) on a
 * 1920x1080 screen, with its panel, ruler ticks and one settling frame. The panel is kept in a
 * static so that RulerLabels can read its children. Field walks the base types to read private
 * state such as the track and event lists. At, EventBox and TrackBox turn widget-local boxes into
 * screen points for Press, Drag and Release, each of which takes one engine frame, so callbacks
 * fire in order as the gestures unfold.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using FairyGUI;
using UnityEngine;
using Xunit;

public class TimeLineTests
{
    /// <summary>
    /// Each Make call overwrites this, so RulerLabels only sees the most recently built widget.
    /// </summary>
    static UIPanel panel;

    /// <summary>A timeline of 60 ticks, 800x300, at (100, 50) on a 1920x1080 screen, as a host builds it.</summary>
    static TimeLineCtrl Make(TimeLineCtrlOption option = null)
    {
        Engine.Reset();
        UnityEngine.Screen.width = 1920; UnityEngine.Screen.height = 1080;
        panel = new GameObject("panel").AddComponent<UIPanel>();
        panel.packageName = "TimeLine";
        TimeLineCtrl tl = new TimeLineCtrl();
        tl.timeLineFairyGUIObjectFactory = new TimeLineFairyGUIObjectFactory(panel);
        tl.init(option ?? new TimeLineCtrlOption { width = 800, height = 300, totalTime = 60 });
        tl.setPosition(new Vector2(100, 50));
        // Ruler ticks are created from the widget's own bar-line count after init, and then one
        // frame runs before the widget is returned.
        tl.createTimeMark(tl.barLineCount);
        Engine.Step();
        return tl;
    }

    static T Field<T>(object o, string name)
    {
        // GetField with DeclaredOnly ignores inherited private fields, so each base type is
        // searched in turn, starting from the runtime type.
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(o);
        }
        // Naming a field that no type in the chain declares throws, rather than returning a
        // default value.
        throw new MissingFieldException(name);
    }

    /// <summary>The ruler's label texts, in order.</summary>
    static List<string> RulerLabels()
    {
        List<string> r = new List<string>();
        // Labels are matched by the name numberLabel among the panel root's children, in child
        // order.
        foreach (GObject o in panel.ui.GetChildren()) if (o.name == "numberLabel") r.Add(o.text);
        return r;
    }

    /// <summary>The screen point of a widget-local point (the widget raises mouse points by half a track).</summary>
    static Vector3 At(TimeLineCtrl tl, Vector2 local) { return new Vector3(local.x + tl.cameraRect.x, local.y + tl.cameraRect.y - tl.trackHeight / 2, 0); }

    /// <summary>
    /// Events and tracks are found by itemId in the private lists. Their bounding boxes are
    /// widget-local and are passed through At before being used as mouse positions.
    /// </summary>
    static Rect EventBox(TimeLineCtrl tl, int id) { return Field<List<timeLineCtrl.Event>>(tl, "_eventList").Find(e => e.itemId == id).getBoundingBox(); }
    static Rect TrackBox(TimeLineCtrl tl, int id) { return Field<List<Track>>(tl, "_trackList").Find(t => t.itemId == id).getBoundingBox(); }

    static void Press(Vector3 at) { Input.mousePosition = at; Input.SetMouseButton(0, true); Engine.Step(); }
    static void Drag(Vector3 to) { Input.mousePosition = to; Engine.Step(); }
    static void Release(Vector3 at) { Input.mousePosition = at; Input.SetMouseButton(0, false); Engine.Step(); }

    [Fact]
    public void BuildAndEditATimeline()
    {
        TimeLineCtrl tl = Make();
        Assert.Equal(new Vector2(100, 50), tl.getPosition());
        // Track ids count up from 0. addEvent returns the new event id, or -1 when the end is not
        // after the start (5..5, 5..3).
        Assert.Equal(0, tl.addTrack("A"));
        Assert.Equal(1, tl.addTrack("B"));
        Assert.Equal(0, tl.addEvent(0, "x", 2, 5));
        ItemData d = tl.getEventData(0);
        Assert.Equal((2f, 5f), (d.startTime, d.endTime));
        Assert.Equal(-1, tl.addEvent(0, "empty", 5, 5));
        Assert.Equal(-1, tl.addEvent(0, "reversed", 5, 3));

        // Times are set in steps: start 1 and end 6, then 3..4. moveEvent to 10 keeps the one-tick
        // length, giving 10..11.
        Assert.True(tl.setEventStartTime(0, 1));
        Assert.True(tl.setEventEndTime(0, 6));
        Assert.Equal((1f, 6f), (tl.getEventData(0).startTime, tl.getEventData(0).endTime));
        Assert.True(tl.setEventTime(0, 3, 4));
        Assert.True(tl.moveEvent(0, 10));
        Assert.Equal((10f, 11f), (tl.getEventData(0).startTime, tl.getEventData(0).endTime));

        // setTrackIndex(id, index) moves track 1 into slot 0. Slot 5 does not exist with only two
        // tracks, so that call fails.
        Assert.True(tl.setTrackIndex(1, 0));
        Assert.Equal(0, tl.getTrackIndex(1));
        Assert.False(tl.setTrackIndex(1, 5));
        // A context can be deleted only once; the second delete finds nothing and returns false.
        Assert.True(tl.setEventContext(0, "hi"));
        Assert.True(tl.deleteEventContext(0));
        Assert.False(tl.deleteEventContext(0));
        Assert.True(tl.removeEvent(0));
        Assert.Null(tl.getEventData(0));
        // After track 1 is removed, and after clearAll for track 0, each id reports index -1.
        Assert.True(tl.removeTrack(1));
        Assert.Equal(-1, tl.getTrackIndex(1));
        tl.addEvent(0, "y", 1, 2);
        tl.clearAll();
        Assert.Equal(-1, tl.getTrackIndex(0));

        // Portrait: events move down the y axis.
        tl.landscapeMode = false;
        // In portrait mode moveEvent also keeps the length: 2..5 moved to 10 becomes 10..13.
        int track = tl.addTrack("P"), ev = tl.addEvent(track, "z", 2, 5);
        Assert.True(tl.moveEvent(ev, 10));
        Assert.Equal((10f, 13f), (tl.getEventData(ev).startTime, tl.getEventData(ev).endTime));
    }

    [Fact]
    public void TheOptionsMaterialsAndColoursApply()
    {
        Material track = new Material(Shader.Find("track")), pointer = new Material(Shader.Find("pointer")), mark = new Material(Shader.Find("mark"));
        TimeLineCtrl tl = Make(new TimeLineCtrlOption
        {
            width = 800, height = 300, totalTime = 60, trackMaterial = track, timeMarkPointerMaterial = pointer,
            timeMarkMaterial = mark, trackColor = Color.red, eventColor = Color.green, timeMarkPointerColor = Color.blue,
        });
        Assert.Same(track, tl.trackMaterial);
        Assert.Same(mark, tl.timeMarkMaterial);
        Assert.Equal(Color.green, tl.eventColor);
        // The play-head's material and colour are read from its private VectorLine, and the track
        // material from the first track's line once a track exists.
        Vectrosity.VectorLine pointerLine = Field<Vectrosity.VectorLine>(Field<object>(tl, "_timeMarkPointer"), "_vectorLine");
        Assert.Same(pointer, pointerLine.material);
        Assert.Equal(Color.blue, pointerLine.color);
        tl.addTrack("A");
        Assert.Same(track, Field<Vectrosity.VectorLine>(Field<List<Track>>(tl, "_trackList")[0], "_vectorLine").material);
    }

    [Fact]
    public void OverlappingEventsWarnAndBlinkUntilMovedApart()
    {
        TimeLineCtrl tl = Make();
        tl.addTrack("A");
        // Events 2..5 and 4..8 overlap on track 0, so that track id is listed for a warning and
        // the track gains an overlap-area child.
        tl.addEvent(0, "x", 2, 5);
        tl.addEvent(0, "y", 4, 8);
        Assert.Equal(new[] { 0 }, tl.needTipTrackIdList);
        Track track = Field<List<Track>>(tl, "_trackList")[0];
        Assert.Contains(track.getChildren(), c => c is EventOverlapArea);
        bool sawOn = false, sawOff = false;
        // Ninety frames at the default 1/60 s, 1.5 s in all, must show the border on and then off
        // again, so it blinks rather than staying lit.
        for (int i = 0; i < 90; i++) { Engine.Step(); if (track.borderVisible) sawOn = true; else if (sawOn) sawOff = true; }
        Assert.True(sawOn && sawOff);

        // The warning icon keeps its x when its track moves.
        TimeLineFairyGUIImage icon = (TimeLineFairyGUIImage)track.getChildren()[0].getChildren().Find(c => c is TimeLineFairyGUIImage);
        Vector2 at = icon.getPosition();
        tl.addTrack("B");
        Assert.True(tl.setTrackIndex(0, 1));
        Engine.Step();
        // After the track moves to slot 1, the icon's x is expected at trackTitleLength minus its
        // width, while its y follows the track.
        Assert.Equal(tl.trackTitleLength - icon.getSize().x, icon.getPosition().x);
        Assert.NotEqual(at.y, icon.getPosition().y);

        // Moving event 1 to 6..8 leaves a gap after 5, which clears both the list and the overlap
        // area.
        Assert.True(tl.setEventTime(1, 6, 8));
        Assert.Empty(tl.needTipTrackIdList);
        Assert.DoesNotContain(track.getChildren(), c => c is EventOverlapArea);
        // Events that share a start overlap too.
        Assert.True(tl.setEventTime(1, 2, 8));
        Assert.Equal(new[] { 0 }, tl.needTipTrackIdList);
        Assert.Contains(track.getChildren(), c => c is EventOverlapArea);
    }

    [Fact]
    public void MouseEditsEventsAndTracks()
    {
        TimeLineCtrl tl = Make();
        tl.addTrack("A");
        tl.addTrack("B");
        tl.addEvent(0, "x", 2, 5);
        List<string> seen = new List<string>();
        tl.addTrackClickCallback(id => seen.Add("track " + id));
        // Each callback appends a readable line to seen, so the asserts check which callbacks
        // fired and with what values.
        tl.addEventClickCallback(d => seen.Add("click " + d.itemId + " " + d.clickPointRelativeLinePosition));
        tl.addEventMoveCallbadk(d => seen.Add("move " + d.startTime + " " + d.isFinish));
        tl.addEventScaleCallbadk(d => seen.Add("scale " + d.startTime + ".." + d.endTime));
        tl.addEventCutCallback(d => seen.Add("cut " + d.startTime + ".." + d.endTime));
        tl.addEventSelectedCallback(ds => seen.Add("selected " + ds.Length));
        tl.addTrackIndexChangeCallback(() => seen.Add("swapped"));
        tl.addPlayMarkerStopMove(p => seen.Add("marker " + p.currentCell + " " + p.mouseState));

        // A press at the box centre followed by a 20 px drag moves the event from 2 to 4, so one
        // tick is 10 px at this zoom. The press is reported as LINE_CENTER, and the last move has
        // isFinish set to true.
        Rect box = EventBox(tl, 0);
        Vector3 centre = At(tl, box.center);
        Press(centre);
        Drag(centre + new Vector3(10, 0, 0));
        Drag(centre + new Vector3(20, 0, 0));
        Release(centre + new Vector3(20, 0, 0));
        Assert.Contains("click 0 LINE_CENTER", seen);
        Assert.Contains("move 4 True", seen);
        Assert.Equal(4f, tl.getEventData(0).startTime);

        seen.Clear();
        box = EventBox(tl, 0);
        // Pressing one pixel inside the right end grabs the edge and scales the event instead of
        // moving it. The start stays at 4 and the event stays under track A.
        Vector3 end = At(tl, new Vector2(box.xMax - 1, box.center.y));
        Press(end);
        Drag(end + new Vector3(20, 0, 0));
        Release(end + new Vector3(20, 0, 0));
        Assert.Contains(seen, s => s.StartsWith("scale 4.."));
        Track trackA = Field<List<Track>>(tl, "_trackList")[0];
        timeLineCtrl.Event ev = Field<List<timeLineCtrl.Event>>(tl, "_eventList")[0];
        Assert.Contains(ev, trackA.getChildren());

        seen.Clear();
        box = EventBox(tl, 0);
        end = At(tl, new Vector2(box.xMax - 1, box.center.y));
        // With left Alt held, the same edge drag cuts the event instead of scaling it.
        Input.SetKey(KeyCode.LeftAlt, true);
        Press(end);
        Drag(end - new Vector3(10, 0, 0));
        Release(end - new Vector3(10, 0, 0));
        Input.SetKey(KeyCode.LeftAlt, false);
        Assert.Contains(seen, s => s.StartsWith("cut 4.."));

        seen.Clear();
        // A drag from empty space on track B back to x 110 on track A is expected to select
        // exactly one event.
        Vector3 empty = At(tl, new Vector2(600, TrackBox(tl, 1).center.y));
        Press(empty);
        Drag(At(tl, new Vector2(110, TrackBox(tl, 0).center.y)));
        Drag(At(tl, new Vector2(110, TrackBox(tl, 0).center.y)));
        Release(At(tl, new Vector2(110, TrackBox(tl, 0).center.y)));
        Assert.Contains("selected 1", seen);

        seen.Clear();
        // x 50 lies within the title column. Dragging A's title in ten steps to 6 px below B's
        // centre, then letting ten frames pass, reports a click on track 0 and a swap, moves track
        // 0 to index 1 and puts it at B's old y.
        Vector2 titleA = new Vector2(50, TrackBox(tl, 0).center.y), titleB = new Vector2(50, TrackBox(tl, 1).center.y);
        Rect slotB = TrackBox(tl, 1);
        Press(At(tl, titleA));
        Vector2 drop = titleB + new Vector2(0, 6);
        for (int i = 1; i <= 10; i++) Drag(At(tl, Vector2.Lerp(titleA, drop, i / 10f)));
        Release(At(tl, drop));
        for (int i = 0; i < 10; i++) Engine.Step();
        Assert.Contains("track 0", seen);
        Assert.Contains("swapped", seen);
        Assert.Equal(1, tl.getTrackIndex(0));
        Assert.Equal(slotB.y, TrackBox(tl, 0).y);

        seen.Clear();
        // This point lies on the ruler, 5 px above the bottom of cameraRect and 10 ticks of
        // timeFactor past x + 100. Pressing and releasing there stops the marker at cell 10 with
        // state UP.
        Vector3 ruler = new Vector3(tl.cameraRect.x + 100 + 10 * tl.timeFactor, tl.cameraRect.yMax - 5, 0);
        Press(ruler);
        Release(ruler);
        Assert.Contains("marker 10 UP", seen);
    }

    [Fact]
    public void PlayHeadPlaysPausesAndFollowsZoomAndScroll()
    {
        TimeLineCtrl tl = Make();
        // Worked case: at speed 1 with ten 0.1 s frames, the pointer goes from 10 to about 11.
        // pause is then expected to return it to 10, the time it was set to.
        tl.setTimeMarkPointerTime(10);
        Assert.Equal(10f, tl.getTimeMarkCell(), 3);
        tl.timeMarkPointerSpeed = 1;
        tl.play();
        Engine.deltaTime = 0.1f;
        try { for (int i = 0; i < 10; i++) Engine.Step(); }
        finally { Engine.deltaTime = 1f / 60f; }
        Assert.Equal(11f, tl.getTimeMarkCell(), 1);
        tl.pause();
        Assert.Equal(10f, tl.getTimeMarkCell(), 3);

        tl.setTimeMarkPointerTime(30);
        // Zoom and scroll must not shift the pointer's cell: 30 stays 30 at timeFactor 20, and 20
        // set after scrolling by -100 reads back as 20, even after one frame of play followed by a
        // pause.
        tl.timeFactor = 20;
        Engine.Step();
        Assert.Equal(30f, tl.getTimeMarkCell(), 3);
        tl.setScrollOffset(-100);
        Engine.Step();
        tl.setTimeMarkPointerTime(20);
        Assert.Equal(20f, tl.getTimeMarkCell(), 3);
        tl.play();
        Engine.Step();
        tl.pause();
        Assert.Equal(20f, tl.getTimeMarkCell(), 3);
    }

    [Fact]
    public void RulerLabelsFollowTheTimeLineType()
    {
        Make();
        // The default type labels every 5 ticks: 0, 5, 10.
        Assert.Equal(new[] { "0", "5", "10" }, RulerLabels().GetRange(0, 3));
        TimeLineCtrl tl = Make(new TimeLineCtrlOption { width = 800, height = 300, totalTime = 20 });
        // On a 20-tick line, type 1 is expected to give the labels 0, 2, 3, 4, 1, 2 in child
        // order.
        tl.changeTimeLineType(1);
        Engine.Step();
        Assert.Equal(new[] { "0", "2", "3", "4", "1", "2" }, RulerLabels().GetRange(0, 6));

        // Portrait, with the ruler on the left: the ticks run down from the track titles.
        tl.landscapeMode = false;
        tl.timeMarkPosition = TimeMarkPosition.LEFT;
        tl.changeTimeLineType(0);
        // The tick line's points are read privately. Point 2 + 2 * 5 is expected at
        // trackTitleLength + 5 * timeFactor, so tick 5 lies five zoom steps below the track
        // titles.
        List<Vector2> ticks = Field<Vectrosity.VectorLine>(Field<object>(tl, "_timeMark"), "_timeMarkVectorLine").points2;
        Assert.Equal(tl.trackTitleLength + 5 * tl.timeFactor, ticks[2 + 2 * 5].y);
    }

    [Fact]
    public void TimelineObjectsFromLua()
    {
        // Main sets option, marker and line fields from Lua and stores what it reads back in the
        // global result. It also stores two pcall messages: one from a constructor given an
        // argument, and one from assigning a string to a Color field. totalTime 60.9 is expected
        // to read back as 60.
        LuaInterface.LuaState lua = LuaStart.Run(@"
function Main()
  local o = TimeLineCtrlOption.New()
  o.width = 800 o.totalTime = 60.9 o.trackColor = Color.New(1, 0, 0, 1)
  local p = PlayMarkerData.New() p.currentCell = 3.5
  local line = ItemBaseVectorLine.New() line.startPostion = Vector2.New(4, 2)
  local t = Track.New() t.endPosition = Vector2.New(7, 1)
  result = { o.width, o.totalTime, o.trackColor.r, p.currentCell, line.startPostion.x, t.endPosition.x, select(2, pcall(TimeLineCtrlOption.New, 1)), select(2, pcall(function() o.trackColor = 'red' end)) }
end
function useUI(ui) ui:setText('hello') ui:setUIPosition(Vector2.New(3, 4)) return ui:getUIPosition().y, ui:getVisible() end");
        // Lua numbers arrive as doubles, so the expected values are written as 800.0, 60.0 and so
        // on.
        object[] r = ((LuaInterface.LuaTable)lua.Eval("return result")).ToArray();
        Assert.Equal(new object[] { 800.0, 60.0, 1.0, 3.5, 4.0, 7.0 }, r[..6]);
        Assert.Contains("invalid arguments to ctor method", (string)r[6]);
        Assert.Contains("Color expected, got string", (string)r[7]);

        UIPanel ui = new GameObject("panel").AddComponent<UIPanel>();
        // useUI calls the label's methods from Lua and returns the y it set (4) and the visible
        // flag. The text must then appear on the underlying FairyGUI object.
        FairyGUILabel label = new FairyGUILabel(ui) { labelType = LabelType.LABEL };
        label.createUI();
        Assert.Equal(new object[] { 4.0, true }, lua.GetFunction("useUI").Call(label));
        Assert.Equal("hello", label.gObject.text);
    }
}
