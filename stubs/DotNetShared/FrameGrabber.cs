// Stand-in for the maker's ZenriVel.DotNetShared library (not available): its video frame grabber, here only the file check.
using System.IO;
using System.Threading;

namespace ZenriVel.DotNetShared;

public sealed class FrameGrabber
{
    private const int TransportPacketSize = 188;

    private FrameGrabber()
    {
    }

    public static FrameGrabber Instance { get; } = new();

    public string FileDialogFilter =>
        "Movie files (*.mp4;*.m4v;*.mov;*.avi;*.mkv;*.webm;*.mpg;*.mpeg;*.ts)|*.mp4;*.m4v;*.mov;*.avi;*.mkv;*.webm;*.mpg;*.mpeg;*.ts|All files (*.*)|*.*";

    /// <summary>
    /// Whether the file can be read and starts like a movie container: MP4/MOV ('ftyp' box), AVI (RIFF....AVI ),
    /// Matroska/WebM (EBML), MPEG program stream (pack header) or MPEG transport stream (sync bytes 188 apart).
    /// </summary>
    public bool TestFile(string path, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();

        byte[] header = new byte[TransportPacketSize + 1];
        int length;
        try
        {
            using FileStream stream = File.OpenRead(path);
            length = 0;
            int read;
            while (length < header.Length && (read = stream.Read(header, length, header.Length - length)) > 0)
            {
                length += read;
            }
        }
        catch (IOException)
        {
            return false;
        }
        catch (UnauthorizedAccessException)
        {
            return false;
        }

        if (length >= 8 && Matches(header, 4, "ftyp")) return true;
        if (length >= 12 && Matches(header, 0, "RIFF") && Matches(header, 8, "AVI ")) return true;
        if (length >= 4 && header[0] == 0x1A && header[1] == 0x45 && header[2] == 0xDF && header[3] == 0xA3) return true;
        if (length >= 4 && header[0] == 0x00 && header[1] == 0x00 && header[2] == 0x01 && header[3] == 0xBA) return true;
        return length > TransportPacketSize && header[0] == 0x47 && header[TransportPacketSize] == 0x47;
    }

    private static bool Matches(byte[] bytes, int offset, string ascii)
    {
        for (int i = 0; i < ascii.Length; i++)
        {
            if (bytes[offset + i] != ascii[i]) return false;
        }

        return true;
    }
}
