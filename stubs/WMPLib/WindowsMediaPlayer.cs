// Stand-in for Windows Media Player's COM interop (WMPLib), which these machines lack:
// only the members Startron's Game calls, and it plays no sound.
namespace WMPLib {
  public class WindowsMediaPlayer {
    public string URL;
    public readonly Settings settings = new Settings();
    public readonly Controls controls = new Controls();
  }

  public class WindowsMediaPlayerClass : WindowsMediaPlayer {
  }

  public class Settings {
    public void setMode(string mode, bool value) {
    }
  }

  public class Controls {
    public void play() {
    }

    public void stop() {
    }
  }
}
