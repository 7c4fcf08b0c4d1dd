/*
 * Scrolls a label's text horizontally like a marquee, but only when the text is wider than the
 * label. Changing the text while on stage, or adding the label to the stage, restarts the scroll;
 * removing it from the stage stops it. Each cycle slides the text left by its own width, jumps it
 * to the right edge, slides it back to its starting x, then waits interval seconds on a one-shot
 * timer before _playFirst runs again.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using DG.Tweening;

public class GLabelTween : GLabel
{
    public static float interval = 2f;

    private static float _speed = 100f;

    private GTextField _gTextField;

    private TextFormat _textFormat;

    private float _labelStartX;

    private Tweener _tweener;

    private int _timeId = -1;

    public override string text
    {
        get
        {
            return title;
        }
        set
        {
            if (title != value)
            {
                title = value;
                if (onStage)
                {
                    restart();
                }
            }
        }
    }

    public override void ConstructFromXML(FairyGUI.Utils.XML xml)
    {
        base.ConstructFromXML(xml);
        onRemovedFromStage.Add(_removeCallback);
        onAddedToStage.Add(_addCallback);
        _gTextField = _titleObject as GTextField;
        _textFormat = _gTextField.textFormat;
        // Centres the text field vertically inside the label.
        _gTextField.y = (height - _gTextField.height) / 2f;
        // Remembers the resting x so stop can snap the text back to it.
        _labelStartX = _gTextField.x;
    }

    private void _addCallback()
    {
        restart();
    }

    private void _removeCallback()
    {
        stop();
    }

    public void play()
    {
        _play();
    }

    public void restart()
    {
        stop();
        _play();
    }

    public void resume()
    {
        _tweener.Play();
    }

    public void pause()
    {
        _tweener.Pause();
    }

    public void stop()
    {
        if (_timeId != -1)
        {
            TimersEx.Remove(_timeId);
        }
        if (_tweener != null)
        {
            // Passing false kills the tween without completing it, so its OnComplete does not
            // schedule the next stage.
            _tweener.Kill(false);
            _gTextField.x = _labelStartX;
        }
        _tweener = null;
    }

    private void _play()
    {
        if (_gTextField == null)
        {
            return;
        }
        // Text that already fits inside the label is left still.
        if (_gTextField.textWidth <= width)
        {
            return;
        }
        _playFirst(null);
    }

    private void _playFirst(object param)
    {
        if (_timeId != -1)
        {
            TimersEx.Remove(_timeId);
        }
        // Example with start x 10, textWidth 300 and width 200: the text slides to -290, then
        // OnComplete jumps it to -290 + 300 + 200 = 210.
        _tweener = DOTween.To(() => { return _gTextField.x; } , x => _gTextField.x = x, _gTextField.x - _gTextField.textWidth, _gTextField.width / _speed)
            .SetEase(Ease.Linear)
            .OnComplete(delegate { _gTextField.x = _gTextField.x + _gTextField.textWidth + width; _playSecond(); });
    }

    private void _playSecond()
    {
        // Continuing the example, the text slides from 210 back to 10 over 200 / 100 = 2 seconds,
        // so this stage moves at _speed units per second.
        _tweener = DOTween.To(() => { return _gTextField.x; } , x => _gTextField.x = x, _gTextField.x - width, width / _speed)
           .SetEase(Ease.Linear)
           .OnComplete(delegate { _timeId = TimersEx.Add(interval, 1, _playFirst); });
    }
}
