using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ALLETIX;
using MelsaRo;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using XyObjectSpace;
using Xunit;

public class ContentTests
{
    [Fact]
    public void EveryAssetTheCodeNamesLoadsAndTheEffectsTakeTheirParameters()
    {
        Driver.Run(g =>
        {
            string src = Path.Combine(AppContext.BaseDirectory, "../../../../../src");
            string code = string.Join("\n", Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories)
                .Where(f => !f.Contains("/bin/") && !f.Contains("/obj/")).Select(File.ReadAllText));
            ContentManager content = Alletix.Instance.content;
            var effects = new System.Collections.Generic.List<Effect>();
            foreach (Match m in Regex.Matches(code, "Load<(\\w+)>\\(\"([^\"]+)\"\\)"))
            {
                string name = m.Groups[2].Value;
                switch (m.Groups[1].Value)
                {
                    case "Texture2D": content.Load<Texture2D>(name); break;
                    case "SpriteFont": content.Load<SpriteFont>(name); break;
                    case "Effect": effects.Add(content.Load<Effect>(name)); break;
                    default: throw new Exception("unexpected asset type " + m.Value);
                }
            }
            foreach (Match m in Regex.Matches(code, "\\.Load\\(content, \"([^\"]+)\"\\)"))
                content.Load<SoundEffect>("Content/Audio/" + m.Groups[1].Value);
            foreach (Match m in Regex.Matches(code, "PlayMusic\\(\"([^\"]+)\"\\)"))
                content.Load<Song>("Content/Music/" + m.Groups[1].Value);
            for (var f = (XyGameFighters)0; f < XyGameFighters.NbrFighters; f++)
            {
                content.Load<Texture2D>("Content/UI/FighterShots/" + f + "PanelDrawn");
                Assert.True(File.Exists("Content/" + f + ".xpack"));
            }
            for (var s = (XyGameScenes)0; s < XyGameScenes.NbrScenes; s++)
            {
                content.Load<Texture2D>("Content/UI/SceneShots/" + s);
                new XyScene1().LoadScene(s);
            }
            foreach (Match m in Regex.Matches(code, "\"(Content/[^\"]+\\.xso)\""))
                new XyObject().Load(m.Groups[1].Value);
            foreach (Match m in Regex.Matches(code, "\"(Content/[^\"]+\\.xto)\""))
                new XyObject().LoadStatic(m.Groups[1].Value);

            foreach (Match m in Regex.Matches(code, "Parameters\\[\"(\\w+)\"\\]"))
                Assert.True(effects.Any(e => e.Parameters[m.Groups[1].Value] != null), m.Value);
            foreach (Match m in Regex.Matches(code, "Techniques\\[\"(\\w+)\"\\]"))
                Assert.True(effects.Any(e => e.Techniques[m.Groups[1].Value] != null), m.Value);
        });
    }
}
