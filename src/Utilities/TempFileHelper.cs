using System;
using System.IO;

namespace Utilities
{
  internal static class TempFileHelper
  {
    private const int Code1024 = 1024;
    internal const int Code1104 = 1104;
    internal const int Code1106 = 1106;
    internal const int Code1105 = 1105;
    internal const int Code1107 = 1107;
    internal const int Code1108 = 1108;
    internal const int Code1109 = 1109;
    internal const int Code1110 = 1110;
    internal const int Code1111 = 1111;
    internal const int Code1112 = 1112;
    internal const int LastCode = 1113;
    private static readonly Random random = new Random();

    /// <summary>
    /// Writes text to a file named from a new random key and returns that key, which ReadTempFile
    /// needs to rebuild the same path; it returns IntPtr.Zero if no directory is set or the write
    /// fails.
    /// </summary>
    public static IntPtr SaveTempFile(string text)
    {
      IntPtr key = IntPtr.Zero;
      string path = TempFileHelper.GetTempFilePath(ref key);
      if (path != null)
      {
        try
        {
          using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
          using (StreamWriter writer = new StreamWriter(stream))
            writer.Write(text);
        }
        catch (Exception)
        {
          // After a failed write the key is reset to zero, so the caller gets no key for that
          // file.
          key = IntPtr.Zero;
        }
      }
      return key;
    }

    public static string ReadTempFile(IntPtr key)
    {
      string text = null;
      if (key != IntPtr.Zero)
      {
        // The key is nonzero here, so this call only rebuilds the path; if no directory is set the
        // path is null, and File.Exists(null) returns false.
        string path = TempFileHelper.GetTempFilePath(ref key);
        if (File.Exists(path))
        {
          try
          {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            using (StreamReader reader = new StreamReader(stream))
              text = reader.ReadToEnd();
          }
          catch (Exception)
          {
            text = null;
          }
        }
      }
      // Returns null for a zero key, a missing file or a read failure.
      return text;
    }

    /// <summary>
    /// A zero key is first replaced by a random one, and the caller sees the new key through ref.
    /// </summary>
    private static string GetTempFilePath(ref IntPtr key)
    {
      string directory = Environment.GetEnvironmentVariable(a.MonoFlat_Separator.hm(8, 4L, 953490849));
      if (directory == null)
        return null;
      if (key == IntPtr.Zero)
      {
        key = new IntPtr(TempFileHelper.random.Next());
      }
      // For example, key 42 gives the directory, then a fixed middle piece, then "42", then a
      // fixed ending.
      return directory + a.MonoFlat_TextBox.hg(1752541371, 9L, 24, 1) + key.ToString() + a.MonoFlat_Separator.hm(6, 11L, 953490735);
    }
  }
}
