// Stand-in for FairyGUI (a UI library drawn by the engine): its event callbacks.
namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        public object sender { get; internal set; }
        public object data { get; set; }
        public string type { get; internal set; }
        public bool isDefaultPrevented { get; private set; }
        public void PreventDefault() { isDefaultPrevented = true; }
    }
}
