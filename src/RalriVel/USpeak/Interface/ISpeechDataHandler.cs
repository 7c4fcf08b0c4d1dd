namespace RalriVel.USpeak.Interface
{
    /// <summary>
    /// Implement this interface to create objects that can recieve and transmit voice data.
    /// </summary>
    public interface ISpeechDataHandler
    {
        /// <summary>
        /// Should handle serialization logic for voice data.
        /// </summary>
        /// <param name="data">
        /// A <see cref="System.Byte[]"/>
        /// </param>
        void USpeakOnSerializeAudio(byte[] data);
        
        /// <summary>
        /// Called when the speaker should allocate a buffer to receive voice data. Guaranteed to be called before audio processing begins.
        /// </summary>
        /// <param name="data">
        /// A <see cref="System.Int32"/>
        /// </param>
        void USpeakInitializeSettings(int data);
    }
}
