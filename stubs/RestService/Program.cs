// A stand-in for the video service's api2_rest interface, written from the calls of
// src/YouTubeDotNet.cs, since the real service can't be reached. It answers GET /api2_rest for the
// methods the library sends, from an XML data file of users and videos given as --data (data.xml
// beside it by default). Counts, filters, pages and the popular list are worked out from that file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RestService
{
	public class Program
	{
		private XElement Data;
		private IQueryCollection Query;

		public static void Main(string[] args)
		{
			Build(args).Run();
		}

		/// <summary>
		/// Builds the service on the data file named by --data
		/// </summary>
		/// <param name="args">Command line, e.g. --urls and --data</param>
		/// <returns>WebApplication</returns>
		public static WebApplication Build(string[] args)
		{
			WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
			XElement data = XElement.Load(builder.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.xml"));
			WebApplication app = builder.Build();
			app.MapGet("/api2_rest", (HttpRequest request) => Results.Content(new Program { Data = data, Query = request.Query }.Answer().ToString(SaveOptions.DisableFormatting), "text/xml"));
			return app;
		}

		/// <summary>
		/// Answers one request: status "ok" with the method's reply, else "fail" with an error
		/// </summary>
		private XElement Answer()
		{
			if (String.IsNullOrEmpty(Query["dev_id"]))
				return Fail("No dev_id given");
			string name = Query["user"];
			string id = Query["video_id"];
			string playlist = Query["id"];
			string tag = Query["tag"];
			IEnumerable<XElement> videos = Data.Elements("video");
			XElement user = Data.Elements("user").FirstOrDefault(u => (string)u.Attribute("name") == name);
			XElement video = videos.FirstOrDefault(v => (string)v.Element("id") == id);
			switch ((string)Query["method"])
			{
				case "youtube.users.get_profile":
					if (user == null)
						return Fail("No such user");
					return Ok(new XElement("user_profile", user.Elements(), new XElement("video_upload_count", Uploads(user).Count()), new XElement("friend_count", Friends(user).Count()), new XElement("favorite_video_count", Favorites(user).Count())));
				case "youtube.users.list_favorite_videos":
					if (user == null)
						return Fail("No such user");
					return VideoList(Favorites(user));
				case "youtube.users.list_friends":
					if (user == null)
						return Fail("No such user");
					return Ok(new XElement("friend_list", Page(Friends(user)).Select(f => new XElement("friend", new XElement("user", (string)f.Attribute("name")), new XElement("video_upload_count", Uploads(f).Count()), new XElement("friend_count", Friends(f).Count()), new XElement("favorite_count", Favorites(f).Count())))));
				case "youtube.videos.get_details":
					if (video == null)
						return Fail("No such video");
					return Ok(new XElement("video_details", Fields(video), new XElement("comment_list", video.Elements("comment")), new XElement("channel_list", video.Elements("channel"))));
				case "youtube.videos.list_by_tag":
					return VideoList(Page(videos.Where(v => Words((string)v.Element("tags")).Contains(tag))));
				case "youtube.videos.list_by_user":
					if (user == null)
						return Fail("No such user");
					return VideoList(Page(Uploads(user)));
				case "youtube.videos.list_featured":
					return VideoList(videos.Where(v => (bool?)v.Attribute("featured") == true));
				case "youtube.videos.list_by_related":
					return VideoList(Page(videos.Where(v => Words((string)v.Element("tags") + " " + (string)v.Element("title")).Intersect(Words(tag)).Any())));
				case "youtube.videos.list_by_playlist":
					IEnumerable<XElement> listed = videos.Where(v => Words((string)v.Attribute("playlists")).Contains(playlist));
					if (!listed.Any())
						return Fail("No such playlist");
					return VideoList(Page(listed));
				case "youtube.videos.list_popular":
					long days = (string)Query["time_range"] switch { "day" => 1, "week" => 7, "month" => 30, _ => 0 };
					long since = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - days * 86400;
					return VideoList(videos.Where(v => days == 0 || (long)v.Element("upload_time") > since).OrderByDescending(v => (int)v.Element("view_count")));
				case "youtube.videos.list_by_category_and_tag":
					return VideoList(Page(videos.Where(v => (string)v.Attribute("category") == Query["category_id"] && Words((string)v.Element("tags")).Contains(tag))));
				default:
					return Fail("No such method");
			}
		}

		private IEnumerable<XElement> Uploads(XElement user)
		{
			return Data.Elements("video").Where(v => (string)v.Element("author") == (string)user.Attribute("name"));
		}

		private IEnumerable<XElement> Friends(XElement user)
		{
			return Data.Elements("user").Where(u => Words((string)user.Attribute("friends")).Contains((string)u.Attribute("name")));
		}

		private IEnumerable<XElement> Favorites(XElement user)
		{
			return Data.Elements("video").Where(v => Words((string)user.Attribute("favorites")).Contains((string)v.Element("id")));
		}

		/// <summary>
		/// Cuts the page asked for by page (from 1) and per_page
		/// </summary>
		private IEnumerable<XElement> Page(IEnumerable<XElement> items)
		{
			int size = Int32.Parse(Query["per_page"]);
			return items.Skip((Int32.Parse(Query["page"]) - 1) * size).Take(size);
		}

		/// <summary>
		/// A video's own fields, without its comments and channels
		/// </summary>
		private static IEnumerable<XElement> Fields(XElement video)
		{
			return video.Elements().Where(e => e.Name != "comment" && e.Name != "channel");
		}

		private static string[] Words(string text)
		{
			return (text ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries);
		}

		private static XElement VideoList(IEnumerable<XElement> videos)
		{
			return Ok(new XElement("video_list", videos.Select(v => new XElement("video", Fields(v), new XElement("comment_count", v.Elements("comment").Count())))));
		}

		private static XElement Ok(XElement reply)
		{
			return new XElement("ut_response", new XAttribute("status", "ok"), reply);
		}

		private static XElement Fail(string description)
		{
			return new XElement("ut_response", new XAttribute("status", "fail"), new XElement("error", new XElement("description", description)));
		}
	}
}
