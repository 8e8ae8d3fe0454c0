/*
 * Exercises Game through the same cycle the program runs each frame, on a 120 by 60 screen, and
 * checks the result as text. Frame applies one set of key flags and lets Process return the next
 * mode. It then redraws, reads DrawApi's private screen buffer by reflection, and flattens it into
 * rows of 120 characters plus a newline, so cell (x, y) sits at index y*121+x. GameState is static
 * and shared, so the constructor resets it for each test and the assembly runs tests one at a
 * time. Helpers regenerate the cosmos until system 0 suits a test, and FrameUntil polls timed
 * motion such as gliding and orbiting.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Startron.Tests
{
    /// <summary>
    /// Runs the game's frames as Program.Main joins them: Input's flags, Game.Process, then Game.Draw into DrawApi's screen.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so these fields and the constructor's reset
        /// apply per test.
        /// </summary>
        private readonly Game game = new Game(120, 60);
        private readonly Input input = new Input();
        /// <summary>
        /// The mode is carried between frames here, because Process takes the current mode and
        /// returns the next one.
        /// </summary>
        private short mode = Constant.MODE_MENU;
        private ConsoleUtil.ColouredChar[,] screen;
        private string text;

        public GameTests()
        {
            // Clearing systems means no cosmos exists until a test presses g on the menu.
            GameState.systems = null;
            GameState.view = Constant.VIEW_COSMOS;
            GameState.keyLock = GameState.bodyAvailable = false;
            GameState.inSystem = GameState.cosmosPosX = GameState.cosmosPosY = GameState.systemPosX = GameState.systemPosY = 0;
            DrawApi.CreateScreen(120, 60);
        }

        private string Frame(Action<Input> press = null)
        {
            press?.Invoke(input);
            mode = game.Process(mode, input);
            DrawApi.WipeScreen();
            game.Draw(mode);
            // Reads the private static field named "screen"; if DrawApi renames it, every test
            // here breaks.
            screen = (ConsoleUtil.ColouredChar[,])typeof(DrawApi).GetField("screen", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            StringBuilder rows = new StringBuilder();
            for (int y = 0; y < 60; y++)
            {
                for (int x = 0; x < 120; x++)
                {
                    // The buffer is indexed [x, y], so columns are the first dimension.
                    rows.Append(screen[x, y].Character);
                }
                rows.Append('\n');
            }
            // Also stored in text, for BackColourOf and for assertions made after a press.
            return text = rows.ToString();
        }

        private void FrameUntil(Func<bool> done)
        {
            // Runs up to 1000 frames about 10 ms apart. The final assert fails the test if the
            // condition never holds.
            for (int i = 0; i < 1000 && !done(); i++)
            {
                Thread.Sleep(10);
                Frame();
            }
            Assert.True(done());
        }

        private short BackColourOf(string shown)
        {
            // Uses only the first occurrence; for example, index 2545 maps to column 4, row 21.
            int at = text.IndexOf(shown);
            return screen[at % 121, at / 121].BackColour;
        }

        private static bool IsBody(Entity entity)
        {
            // These are the types the generation test expects to carry a tile map with a rock
            // tile.
            return new[] { Constant.ENTITY_TYPE_ROCK, Constant.ENTITY_TYPE_MOON, Constant.ENTITY_TYPE_PLANET, Constant.ENTITY_TYPE_STATION }.Contains(entity.type);
        }

        /// <summary>
        /// Generates until the first system has two entities or more, one a wanted body, and plays.
        /// </summary>
        private Entity[] PlayASystemWithABody(Func<Entity, bool> wanted)
        {
            do
            {
                // Each g press on the menu generates a new cosmos. This repeats until system 0 has
                // at least two entities and one of them matches.
                Frame(i => i.gKey = true);
            }
            while (GameState.systems[0].entities.Length < 2 || !GameState.systems[0].entities.Any(wanted));
            // Pressing p then opens gameplay on the cosmos view.
            Frame(i => i.pKey = true);
            return GameState.systems[0].entities;
        }

        /// <summary>
        /// Zooms into the first system from the cosmos, picks a wanted body and glides to it.
        /// </summary>
        private Entity GlideToABody(Entity[] entities, Func<Entity, bool> wanted)
        {
            Frame(i => i.iKey = true);
            // Each down press moves the selection to the next entity until a wanted one is picked.
            while (!wanted(entities[GameState.inEntity]))
            {
                Frame(i => i.downKey = true);
            }
            // Waits until the game reports a body in reach, which takes real time while the view
            // glides.
            FrameUntil(() => GameState.bodyAvailable);
            return entities[GameState.inEntity];
        }

        [Fact]
        public void MenuShowsItsButtonsWithPlayGreyUntilACosmosExists()
        {
            Frame();
            Assert.Contains("Generate cosmos", text);
            Assert.Contains("Quit", text);
            // Before any cosmos exists, Play has a dark grey background and p leaves the menu in
            // place.
            Assert.Equal(Colour.DARK_GREY, BackColourOf("Play"));

            Frame(i => i.pKey = true);
            Assert.Equal(Constant.MODE_MENU, mode);

            Frame(i => i.gKey = true);
            Assert.Equal(Colour.GOLD, BackColourOf("Play"));

            // A larger screen still draws the menu; Frame reads only its top-left 120 by 60 cells.
            DrawApi.CreateScreen(121, 61);
            Assert.Contains("Generate cosmos", Frame());
        }

        [Fact]
        public void GeneratePressedOnTheMenuMakesLinkedSystemsWithBodyMaps()
        {
            Frame(i => i.gKey = true);

            Assert.Equal(Constant.MODE_MENU, mode);
            Assert.Equal(53, GameState.systemCount);
            for (int i = 0; i < GameState.systemCount; i++)
            {
                System system = GameState.systems[i];
                // Links must be mutual: the system in n points back through s, and e pairs with w
                // the same way. A negative value means no link.
                Assert.True(system.n < 0 || GameState.systems[system.n].s == i);
                Assert.True(system.s < 0 || GameState.systems[system.s].n == i);
                Assert.True(system.e < 0 || GameState.systems[system.e].w == i);
                Assert.True(system.w < 0 || GameState.systems[system.w].e == i);
                Assert.NotEmpty(system.name);
                Assert.InRange(system.type, Constant.SYS_RED_SUN, Constant.SYS_WORM_HOLE);
                foreach (Entity entity in system.entities.Where(IsBody))
                {
                    // Every body's map must hold at least one rock tile.
                    Assert.Contains(Constant.TIL_ROCK, entity.map.Cast<byte>());
                }
            }
        }

        [Fact]
        public void PlayOpensTheCosmosAndEscapeOrQGoesBackThenQuits()
        {
            Frame(i => i.gKey = true);
            Frame(i => i.pKey = true);
            Assert.Equal(Constant.MODE_GAMEPLAY, mode);
            Assert.Contains(Text.GetText("pan"), text);

            // Pressing q leaves gameplay for the menu.
            Frame(i => i.qKey = true);
            Assert.Equal(Constant.MODE_MENU, mode);
            // An empty frame between presses releases the key, since a held key acts only once.
            Frame();
            Frame(i => i.pKey = true);
            Frame(i => i.escapeKey = true);
            Assert.Equal(Constant.MODE_MENU, mode);

            Frame();
            Frame(i => i.qKey = true);
            Assert.Equal(Constant.MODE_QUIT, mode);
            // The mode is reset by hand so escape can be checked as the other way to quit from the
            // menu.
            mode = Constant.MODE_MENU;
            Frame();
            Frame(i => i.escapeKey = true);
            Assert.Equal(Constant.MODE_QUIT, mode);
        }

        [Fact]
        public void MusicTogglesWithItsMark()
        {
            Frame(i => i.gKey = true);
            Frame(i => i.pKey = true);
            // The music mark sits in the top-right cell, and music is on when gameplay opens.
            Assert.Equal('♫', screen[119, 0].Character);

            Frame(i => i.mKey = true);
            // Frame()[119] is the character at column 119 of row 0.
            Assert.NotEqual('♫', Frame()[119]);
            Assert.False(GameState.lastPlayMusic);

            Frame(i => i.mKey = true);
            Assert.Equal('♫', Frame()[119]);
            Assert.True(GameState.lastPlayMusic);
        }

        [Fact]
        public void AnArrowMovesToTheLinkedSystemAndZoomInOpensIt()
        {
            Frame(i => i.gKey = true);
            Frame(i => i.pKey = true);
            System here = GameState.systems[0];
            System east = GameState.systems[here.e];
            // The view glides toward the selected system, so the test waits until it is centred on
            // system 0.
            FrameUntil(() => GameState.cosmosPosX == here.x && GameState.cosmosPosY == here.y);

            Frame(i => i.rightKey = true);
            Assert.Equal(here.e, GameState.inSystem);
            // Each cosmos unit is four columns and two rows, centred on (60, 30). An east system 3
            // units right and level lands at column 72, row 30, and its name starts one row down
            // and one column right.
            int x = (east.x - GameState.cosmosPosX) * 4 + 60;
            int y = (east.y - GameState.cosmosPosY) * 2 + 30;
            Assert.Equal(Constant.SYSTEM_CHARACTERS[east.type], screen[x, y].Character);
            Assert.Equal((y + 1) * 121 + x + 1, text.IndexOf(east.name));

            FrameUntil(() => GameState.cosmosPosX == east.x && GameState.cosmosPosY == east.y);
            Frame(i => i.iKey = true);
            Assert.StartsWith(east.name + " " + Text.GetText("system"), Frame());
        }

        [Fact]
        public void SystemViewPicksEntitiesThatOrbitAndZoomsIntoABodyOnceClose()
        {
            Entity[] entities = PlayASystemWithABody(IsBody);
            Frame(i => i.iKey = true);
            // Right after zooming in, no body is close enough to show the zoom-in hint.
            Assert.DoesNotContain(Text.GetText("zoomIn"), Frame());
            // The selection wraps both ways: up from 0 goes to the last entity, and down from
            // there returns to 0.
            Frame(i => i.upKey = true);
            Assert.Equal(entities.Length - 1, GameState.inEntity);
            Frame(i => i.downKey = true);
            Assert.Equal(0, GameState.inEntity);

            int angle = entities[0].angle;
            // Waits for entity 0 to move along its orbit, then checks that x is sin(angle in
            // degrees) times distance, truncated. For example, angle 30 and distance 10 give x 5.
            FrameUntil(() => entities[0].angle != angle && entities[0].x == (int)(Math.Sin(entities[0].angle * Math.PI / 180) * entities[0].distance));
            Frame(i => i.oKey = true);
            // Pressing o from the system view returns to the cosmos.
            Assert.Equal(Constant.VIEW_COSMOS, GameState.view);

            Frame();
            GlideToABody(entities, IsBody);
            Assert.Contains(Text.GetText("zoomIn"), Frame());
            Frame(i => i.iKey = true);
            Assert.Equal(Constant.VIEW_BODY, GameState.view);
        }

        [Theory]
        [InlineData(Constant.ENTITY_TYPE_ROCK, Constant.ENTITY_TYPE_STATION)]
        [InlineData(Constant.ENTITY_TYPE_MOON, Constant.ENTITY_TYPE_PLANET)]
        public void BodyViewDrawsTheWholeMapAndZoomOutReturnsToTheSystem(short type, short otherType)
        {
            // Each data row accepts either of two body types.
            Func<Entity, bool> wanted = entity => entity.type == type || entity.type == otherType;
            Entity body = GlideToABody(PlayASystemWithABody(wanted), wanted);
            Frame(i => i.iKey = true);
            Frame();

            int width = body.map.GetLength(0);
            // The map is centred on (60, 30); for example, a 40-wide map spans columns 40 to 79.
            int left = 60 - width / 2;
            int top = 30 - body.map.GetLength(1) / 2;
            int tiles = 0;
            for (int mapX = 0; mapX < width; mapX++)
            {
                for (int mapY = 0; mapY < body.map.GetLength(1); mapY++)
                {
                    int x = left + mapX, y = top + mapY;
                    // Only cells right of column 15 and below row 0 are compared, and the centre
                    // cell is skipped.
                    if (x >= 16 && x < 120 && y >= 1 && y < 60 && (x != 60 || y != 30))
                    {
                        // A rock tile must show as a full block and any other tile as blank, with
                        // '.' counted as blank.
                        Assert.Equal(body.map[mapX, mapY] == Constant.TIL_ROCK ? '█' : ' ', screen[x, y].Character == '.' ? ' ' : screen[x, y].Character);
                        tiles += body.map[mapX, mapY];
                    }
                }
            }
            // A non-zero sum proves at least one compared cell held a non-zero tile.
            Assert.NotEqual(0, tiles);

            Frame(i => i.oKey = true);
            Assert.Equal(Constant.VIEW_SYSTEM, GameState.view);
        }

        [Fact]
        public void AKeyHeldActsOncePerPress()
        {
            Frame(i => i.gKey = true);
            Frame(i => i.pKey = true);
            Frame(i => i.mKey = true);
            // Two frames in a row with m set count as one press, so music, which is on at start,
            // ends off.
            Frame(i => i.mKey = true);
            Assert.False(GameState.playMusic);

            Frame();
            Frame(i => i.escapeKey = true);
            // The second escape frame is the same held press, so the menu does not quit.
            Frame(i => i.escapeKey = true);
            Assert.Equal(Constant.MODE_MENU, mode);
        }

        [Fact]
        public void ASystemWithNoEntitiesStaysOpenAndOffersNoBody()
        {
            Frame(i => i.gKey = true);
            // Emptying system 0 after generation and before play gives a system with no entities.
            GameState.systems[0].entities = new Entity[0];
            Frame(i => i.pKey = true);
            Frame(i => i.iKey = true);

            // Selection keys with nothing to select must not fail or leave the view.
            Frame(i => i.upKey = true);
            Frame(i => i.downKey = true);
            // Gives any timed movement a moment before zoom-in is tried.
            Thread.Sleep(50);
            Frame();
            Frame(i => i.iKey = true);
            Assert.Equal(Constant.VIEW_SYSTEM, GameState.view);
            Assert.StartsWith(GameState.systems[0].name + " " + Text.GetText("system"), Frame());
            Assert.DoesNotContain(Text.GetText("zoomIn"), text);
        }
    }
}
