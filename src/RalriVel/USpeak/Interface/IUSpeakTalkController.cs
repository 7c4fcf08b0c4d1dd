namespace RalriVel.USpeak.Interface
{
    /// <summary>
    /// Implement this interface to create objects that can trigger transmission of voice data.
    /// </summary>
    public interface IUSpeakTalkController
    {
        /// <summary>
        /// Optional - Used to display status information in the demo scene or your own implementation of the USpeakInspector.
        /// </summary>
        void OnInspectorGUI();
        
        /// <summary>
        /// Should return true if voice data should be transmitted. Some implementations may continually transmit, others might only transmit when a 'talk' button is pressed.
        /// </summary>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        bool ShouldSend();
    }
}
