using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void Company_logo_glitches_then_hides_its_sprites()
    {
        UnityHost.Reset();
        var sprite = new GameObject("Logo").AddComponent<SpriteRenderer>();
        var logo = new GameObject("Company_logo").AddComponent<Company_logo>();
        logo.srs = new[] { sprite };
        logo.delay_time = 0.5f;
        logo.glitch_amount = 0.8f;
        logo.glitch_time = 1f;

        UnityHost.Run(0.6f);
        Assert.Equal(0.8f, sprite.material.GetFloat("_GlitchAmount"));
        Assert.True(sprite.gameObject.activeSelf);

        UnityHost.Run(1f);
        Assert.Equal(0f, sprite.material.GetFloat("_GlitchAmount"));
        Assert.False(sprite.gameObject.activeSelf);
    }
}
