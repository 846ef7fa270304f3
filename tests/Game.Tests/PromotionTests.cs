/*
 * Tests the promotion features that the promo command feeds in: the start alert, with its Yes and
 * No taps, and the More button. Alert sends an alert with a link and a message, checks the texts
 * it fills in, then waits 1.6 s, past the 1.5 s the alert takes to come in. The tests check what
 * the taps print and whether the alert object is still active.
 */
using PRIDALIN.Promotion;
using UnityEngine;
using Xunit;

[Collection ("scene")]
public class PromotionTests
{
	// a start alert that arrives is shown with its texts, and can be tapped once it has come in (1.5 s)
	static PRIDALINStartAlert Alert (Play play)
	{
		play.Do ("promo alert http://example.com/bow Get the new game. Now");
		PRIDALINStartAlert alert = PRIDALINStartAlert.Instance;
		Assert.True (alert.gameObject.activeSelf);
		Assert.Equal ("Extreme Bow Master", alert.Title.text);
		// The message shows with a line break after "Get the new game.", followed by a space
		// before "Now".
		Assert.Equal ("Get the new game.\n Now", alert.Message.text);
		Assert.Equal ("Yes", alert.Yes.text);
		Assert.Equal ("No", alert.No.text);
		play.Do ("wait 1.6");
		return alert;
	}

	[Fact]
	public void The_alerts_Yes_opens_its_URL_and_closes_it ()
	{
		using (Play play = new Play ())
		{
			PRIDALINStartAlert alert = Alert (play);
			// Yes prints an OpenURL line with the link the alert carried.
			Assert.Contains ("OpenURL http://example.com/bow", play.Do ("click PRIDALINStartAlert Action"));
			// After 1.1 s the alert has gone and is no longer active.
			play.Do ("wait 1.1");
			Assert.False (alert.gameObject.activeSelf);
		}
	}

	[Fact]
	public void The_alerts_No_closes_it_and_turns_ads_back_on ()
	{
		using (Play play = new Play ())
		{
			PRIDALINStartAlert alert = Alert (play);
			string closed = play.Do ("click PRIDALINStartAlert Close", "wait 1.1");
			// No prints that ads are shown again, and opens no link.
			Assert.Contains ("Ads: ShowAds True", closed);
			Assert.DoesNotContain ("OpenURL", closed);
			Assert.False (alert.gameObject.activeSelf);
		}
	}

	[Fact]
	public void A_second_alert_goes_whole_and_the_first_one_still_shows ()
	{
		using (Play play = new Play ())
		{
			PRIDALINStartAlert first = PRIDALINStartAlert.Instance;
			// A second PRIDALINStartAlert is added on a new object while the first is already
			// there.
			GameObject copy = new GameObject ("PRIDALINStartAlert");
			copy.AddComponent<PRIDALINStartAlert> ();
			play.Do ("wait 0.1");
			// Unity's == reports a destroyed object as null, so after one frame the whole copied
			// object has been removed.
			Assert.True (copy == null);
			// The first instance is still PRIDALINStartAlert.Instance and still shows an alert
			// that arrives.
			Assert.Same (first, Alert (play));
		}
	}

	[Fact]
	public void The_More_button_appears_once_its_textures_arrive ()
	{
		using (Play play = new Play ())
		{
			// No MoreBtn exists until the promo more command delivers its textures.
			Assert.Null (GameObject.Find ("MoreBtn"));
			play.Do ("promo more");
			Assert.NotNull (GameObject.Find ("MoreBtn"));
		}
	}
}
