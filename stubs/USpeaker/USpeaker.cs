// Stand-in for the USpeaker voice-chat plugin (outside code that no registry serves): only the
// timings the GM panel shows. The voice code that would record, compress and send is not here;
// nothing in this client sets these values, so they stay 0.

/// <summary>The voice plugin's timings of its last message, in milliseconds.</summary>
public static class USpeaker
{
    public static long CompressLength;
    public static long DecompressionLength;
}
