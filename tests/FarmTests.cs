// Each test loads the example's scene afresh and plays it: one job a test.
using UnityEngine;
using UnityEngine.Networking.Match;
using Xunit;

public class FarmTests
{
    readonly StringWriter output = new();

    /// <summary>
    /// xUnit makes a new instance for each test, so this constructor resets the static games,
    /// matches, clock and console capture, then builds a fresh first game.
    /// </summary>
    public FarmTests()
    {
        Game.All.Clear();
        NetworkMatch.Matches.Clear();
        Time.time = 0;
        Console.SetOut(output);
        Farm.Build();
    }

    [Theory]
    [InlineData("listening on port 9000", "game 2: joined", "game 3: error(.*\n)*game 3: created")]
    [InlineData("Farmer handed to connection 1", "game 2: shown Music")]
    [InlineData("destroyed Camera of", "destroyed Farmer torus", "game 2: destroyed Host torus")]
    [InlineData("False\nhidden PressTab\nCanSwitch = True\nshown PressTab\nhidden PressTab\nSWITCH\nHost", "SWITCH\n(Cow.*\n)*CanSwitch = False")]
    [InlineData("False\n(Cow.*\n)*Host: Walking = True\n(Cow.*\n)*YAY sounds\nBucket")]
    [InlineData("SWITCH\nHost: Walking = True\nI CAN TAKE THAT\nYAY sounds\nMissionsUI: Next")]
    [InlineData("Next\nYAY sounds\nMissionsUI: Next\nYAY sounds\nDoorsTrigger: Open = True\ndestroyed Key", "Cow1 heads")]
    [InlineData("YAY sounds\nMissionsUI: Next\n(Cow.*\n)*Host: Walking = False", "Grow = True\ndestroyed Bucket")]
    [InlineData("Cow2: Walking = False", "Cow3 sounds", "COWW+\nCow. heads for <-[23]", "game 2: destroyed NavMeshAgent")]
    [InlineData("sky at 0.211, clouds at <17.6, 0.0, 0.0>")]
    public void Job(params string[] patterns)
    {
        // Each row runs the whole farm.txt script and matches every pattern as a regular
        // expression against all printed output; "game 2:" and "game 3:" mark lines from the games
        // that join builds.
        Farm.Run(File.OpenText("../../../../example/farm.txt"));
        foreach (var pattern in patterns) Assert.Matches(pattern, output.ToString());
    }

    [Fact]
    public void TheSwitchLearnsWhetherThisGameIsTheServer()
    {
        // One second of frames, a joined second game, then one more second; each game is then made
        // current so that FindObjectOfType searches only its objects.
        Farm.Run(new StringReader("wait 1\njoin\nwait 1"));
        foreach (var game in Game.All)
        {
            Game.Current = game;
            Assert.Equal(game == Game.All[0], UnityEngine.Object.FindObjectOfType<PlayerControlSwitch>().IsServer);
        }
    }
}
