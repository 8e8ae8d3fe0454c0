using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Startron.Tests
{
    /// <summary>
    /// Runs the game's frames as Program.Main joins them: Input's flags, Game.Process, then Game.Draw into DrawApi's screen.
    /// </summary>
    public class GameTests
    {
        private readonly Game game = new Game(120, 60);
        private readonly Input input = new Input();
        private short mode = Constant.MODE_MENU;

        public GameTests()
        {
            GameState.systems = null;
            GameState.view = Constant.VIEW_COSMOS;
            GameState.keyLock = false;
            DrawApi.CreateScreen(120, 60);
        }

        private string Frame(Action<Input> press = null)
        {
            press?.Invoke(input);
            mode = game.Process(mode, input);
            DrawApi.WipeScreen();
            game.Draw(mode);
            ConsoleUtil.ColouredChar[,] screen = (ConsoleUtil.ColouredChar[,])typeof(DrawApi).GetField("screen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            StringBuilder text = new StringBuilder();
            for (int y = 0; y < 60; y++)
            {
                for (int x = 0; x < 120; x++)
                {
                    text.Append(screen[x, y].Character);
                }
                text.Append('\n');
            }
            return text.ToString();
        }

        [Fact]
        public void GeneratePressedOnTheMenuMakesLinkedSystems()
        {
            Frame(i => i.gKey = true);

            Assert.Equal(Constant.MODE_MENU, mode);
            Assert.Equal(53, GameState.systemCount);
            for (int i = 0; i < GameState.systemCount; i++)
            {
                System system = GameState.systems[i];
                Assert.True(system.n < 0 || GameState.systems[system.n].s == i);
                Assert.True(system.e < 0 || GameState.systems[system.e].w == i);
                Assert.NotEmpty(system.name);
                Assert.InRange(system.type, Constant.SYS_RED_SUN, Constant.SYS_WORM_HOLE);
            }
        }
    }
}
