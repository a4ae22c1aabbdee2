/*
 * Tests the YouTube client against the REST service from RestService.Program.Build, loaded with
 * data.xml plus one extra recent video. StandIn is an xUnit class fixture, built once before the
 * YouTubeTests tests and disposed after them. It sets the process-wide default proxy to the
 * service's address, so HttpClient requests that use the default proxy go to it. Each test calls
 * one client method and checks the parsed fields, the paging, or the null and empty results of
 * refused calls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace YouTubeDotNet.Tests
{
	/// <summary>
	/// Starts the stand-in service on a loopback port, on the sample data and one video uploaded an
	/// hour ago, and points the default proxy at it.
	/// </summary>
	public class StandIn : IDisposable
	{
		private WebApplication App;

		public StandIn()
		{
			XElement data = XElement.Load(Path.Combine(AppContext.BaseDirectory, "data.xml"));
			// The added video "new" has an upload time of now minus 3600 seconds and only 10
			// views. The Day test therefore expects it alone, and it is expected last in the All
			// ordering.
			data.Add(new XElement("video", new XElement("id", "new"), new XElement("author", "dave"), new XElement("view_count", 10), new XElement("upload_time", DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 3600)));
			// Build takes --data as a file path, so the changed data goes through a temporary
			// file. Build loads that file before returning, which lets it be deleted right after.
			string file = Path.GetTempFileName();
			data.Save(file);
			// Port 0 lets the system choose a free port; the bound address is read from App.Urls
			// once StartAsync has finished.
			App = RestService.Program.Build(new string[] { "--urls", "http://127.0.0.1:0", "--data", file });
			File.Delete(file);
			App.StartAsync().Wait();
			// The service routes on the path /api2_rest, so requests sent through this proxy reach
			// it whatever host the client names.
			HttpClient.DefaultProxy = new WebProxy(App.Urls.First());
		}

		public void Dispose()
		{
			// Stops the service; the default proxy set in the constructor stays in place.
			App.StopAsync().Wait();
		}
	}

	public class YouTubeTests : IClassFixture<StandIn>
	{
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1);
		/// <summary>
		/// The service only requires a non-empty dev_id, so any value works. xUnit creates a new
		/// class instance for each test, so each test gets a fresh client.
		/// </summary>
		private YouTube YouTube = new YouTube("test");

		private static string[] IDs(Video[] Videos)
		{
			return Videos.Select(v => v.VideoID).ToArray();
		}

		[Fact]
		public void GetProfileReadsFieldsAndCounts()
		{
			Profile User = YouTube.GetProfile("alice");
			Assert.Equal("alice", User.Username);
			Assert.Equal("Alice", User.FirstName);
			Assert.Equal("Archer", User.LastName);
			Assert.Equal(27, User.Age);
			Assert.Equal(310, User.NoWatch);
			Assert.Equal("London", User.City);
			// The service counts these from data.xml: videos whose author is alice, names in her
			// friends attribute, and ids in her favorites attribute.
			Assert.Equal(2, User.NoUploads);
			Assert.Equal(3, User.NoFriends);
			Assert.Equal(2, User.NoFavorites);
			Assert.True(User.Online);
			// An empty age leaves Age at 0.
			Assert.Equal(0, YouTube.GetProfile("bob").Age);
		}

		[Fact]
		public void GetFavoriteVideosReadsTheListFields()
		{
			Video[] Videos = YouTube.GetFavoriteVideos(YouTube.GetProfile("alice"));
			Assert.Equal(new[] { "v3", "v4" }, IDs(Videos));
			Assert.Equal("bob", Videos[0].Author);
			Assert.Equal("Cat on a piano", Videos[0].Title);
			Assert.Equal(TimeSpan.FromSeconds(45), Videos[0].Length);
			Assert.Equal(4.9, Videos[0].AvgRating);
			Assert.Equal(9000, Videos[0].Views);
			Assert.Equal(Epoch.AddSeconds(1152000000), Videos[0].DateUploaded);
			Assert.Equal(1, Videos[0].NoComments);
			Assert.Equal("cat piano music funny", Videos[0].Tags);
			Assert.Equal("http://www.youtube.com/?v=v3", Videos[0].YouTubeUrl);
		}

		[Fact]
		public void GetFriendsSendsThePage()
		{
			// The service skips (page - 1) * per_page entries. Page 1 of size 2 gives bob and
			// carol, and page 2 skips those two and leaves only dave of alice's three friends.
			Profile[] Friends = YouTube.GetFriends("alice", 1, 2);
			Assert.Equal(new[] { "bob", "carol" }, Friends.Select(f => f.Username));
			Assert.Equal(2, Friends[0].NoUploads);
			Assert.Equal(1, Friends[0].NoFriends);
			Assert.Equal(1, Friends[0].NoFavorites);
			Assert.Equal(new[] { "dave" }, YouTube.GetFriends("alice", 2, 2).Select(f => f.Username));
		}

		[Fact]
		public void GetVideoReadsDetailsCommentsAndChannels()
		{
			Video Video = YouTube.GetVideo("v1");
			Assert.Equal("v1", Video.VideoID);
			Assert.Equal("alice", Video.Author);
			Assert.Equal("Live at the pub", Video.Title);
			Assert.Equal(TimeSpan.FromSeconds(125), Video.Length);
			Assert.Equal(Epoch.AddSeconds(1150000000), Video.DateUploaded);
			Assert.Equal(Epoch.AddSeconds(1150086400), Video.LastUpdated);
			Assert.Equal(new DateTime(2006, 3, 15), Video.RecordingDate);
			Assert.Equal("The Crown", Video.RecordingLocation);
			Assert.Equal("http://www.youtube.com/?v=v1", Video.YouTubeUrl);
			Assert.Equal(2, Video.NoComments);
			Assert.Equal("bob", Video.Comments[0].Author);
			Assert.Equal("Great set!", Video.Comments[0].CommentText);
			Assert.Equal(Epoch.AddSeconds(1150100000), Video.Comments[0].DatePosted);
			Assert.Equal(new[] { "Music", "Entertainment" }, Video.Channels);
			// Ratings and times read the same under a decimal comma or another calendar.
			CultureInfo Culture = CultureInfo.CurrentCulture;
			try
			{
				// de-DE uses a decimal comma, so a rating parsed with the current culture would
				// not give 4.5.
				CultureInfo.CurrentCulture = new CultureInfo("de-DE");
				Assert.Equal(4.5, YouTube.GetVideo("v1").AvgRating);
				Assert.Equal(4.9, YouTube.GetFavoriteVideos("alice")[0].AvgRating);
				// th-TH uses the Buddhist calendar, whose years run 543 ahead, so
				// culture-dependent date handling would shift these times.
				CultureInfo.CurrentCulture = new CultureInfo("th-TH");
				Assert.Equal(Epoch.AddSeconds(1150086400), YouTube.GetVideo("v1").LastUpdated);
				Assert.Equal(Epoch.AddSeconds(1152000000), YouTube.GetFavoriteVideos("alice")[0].DateUploaded);
			}
			finally
			{
				// Restores the culture so that later tests on this thread are not run under th-TH.
				CultureInfo.CurrentCulture = Culture;
			}
		}

		[Fact]
		public void GetTaggedVideosPages()
		{
			Assert.Equal(new[] { "v1", "v3", "v5" }, IDs(YouTube.GetTaggedVideos("music")));
			// With the tagged list v1, v3, v5 and a size of 1, page 2 skips one entry and takes
			// v3.
			Assert.Equal(new[] { "v3" }, IDs(YouTube.GetTaggedVideos("music", 2, 1)));
		}

		[Fact]
		public void GetUserVideosListsTheUploads()
		{
			Assert.Equal(new[] { "v3", "v5" }, IDs(YouTube.GetUserVideos("bob")));
		}

		[Fact]
		public void GetFeaturedVideosListsTheFeatured()
		{
			Assert.Equal(new[] { "v1", "v3" }, IDs(YouTube.GetFeaturedVideos()));
		}

		[Fact]
		public void GetRelatedVideosMatchesAWordOfTheQuery()
		{
			// A video matches when any word of the query appears among its tags or title words.
			Assert.Equal(new[] { "v2", "v3", "v5" }, IDs(YouTube.GetRelatedVideos("piano lesson")));
		}

		[Fact]
		public void GetPlaylistListsItsVideos()
		{
			Assert.Equal(new[] { "v1", "v2" }, IDs(YouTube.GetPlaylist("pl1")));
		}

		[Fact]
		public void GetPopularVideosSendsTheTimeRange()
		{
			// The service keeps only uploads from the last 86400 seconds for Day, and sorts all
			// videos by view count, highest first, for All.
			Assert.Equal(new[] { "new" }, IDs(YouTube.GetPopularVideos(YouTube.TimeRange.Day)));
			Assert.Equal(new[] { "v3", "v1", "v2", "v4", "v5", "new" }, IDs(YouTube.GetPopularVideos(YouTube.TimeRange.All)));
		}

		[Fact]
		public void GetCategoryTaggedVideosSendsTheCategory()
		{
			Assert.Equal(new[] { "v1", "v5" }, IDs(YouTube.GetCategoryTaggedVideos(YouTube.Categories.Music, "music")));
		}

		[Fact]
		public void RefusedCallsGiveNullOrAnEmptyList()
		{
			Assert.Null(YouTube.GetProfile("nobody"));
			Assert.Null(YouTube.GetVideo("none"));
			Assert.Empty(YouTube.GetFriends("nobody"));
			// A client built without a developer ID gets an empty array, not null, for alice, who
			// has uploads.
			Assert.Empty(new YouTube().GetUserVideos("alice"));
		}
	}
}
