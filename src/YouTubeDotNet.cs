using System;
using System.Xml;
using System.Globalization;
using System.Collections;

namespace YouTubeDotNet		
{
	/// <summary>
	/// Plain data holder for one user. GetProfile fills every field it finds, while GetFriends
	/// fills only Username, NoUploads, NoFriends and NoFavorites. Numeric fields left unset stay 0
	/// and string fields stay null.
	/// </summary>
	public class Profile 
	{
		public String Username;
		public String FirstName;
		public String LastName;
		public String About;
		public int Age;
		public int NoUploads;
		public int NoWatch;
		public String Homepage;
		public String Hometown;
		public String Gender;
		public String Occupation;
		public String Company;
		public String City;
		public String Country;
		public String Books;
		public String Hobbies;
		public String Movies;
		public String Relationship;
		public int NoFriends;
		public int NoFavorites;
		public bool Online;
	}

	/// <summary>
	/// Plain data holder for one video. GetVideo fills the detail fields, Comments and Channels.
	/// GetVideoList fills only the summary fields, so Comments, Channels, RecordingDate and
	/// LastUpdated stay at their defaults there. User is never assigned by this class.
	/// </summary>
	public class Video
	{
		public Profile User;
		public String Author;
		public String VideoID;
		public String Title;
		public TimeSpan Length;
		public double AvgRating;
		public int NoRatings;
		public String Description;
		public int Views;
		public DateTime DateUploaded;
		public DateTime LastUpdated;
		public int NoComments;
		public String Tags;
		public String YouTubeUrl;
		public String ThumbnailUrl;
		public DateTime RecordingDate;
		public String RecordingLocation;
		public String RecordingCountry;
		public Comment[] Comments;
		public String[] Channels;
	}

	/// <summary>
	/// Details of a comment
	/// </summary>
	public class Comment
	{
		public String Author;
		public String CommentText;
		public DateTime DatePosted;
	}

	/// <summary>
	/// Client for the REST interface. Each call does one synchronous XmlDocument.Load of a built
	/// URL. DeveloperID is sent as dev_id on every request, so it must be set before any fetch.
	/// </summary>
	public class YouTube
	{
		public string DeveloperID;

		/// <summary>
		/// These numeric values are the category ids the service expects. CategoryString must
		/// return the same numbers.
		/// </summary>
		public enum Categories {
			ArtsAndAnimation = 1,
			AutosAndVehicles = 2,
			Comedy = 23,
			Entertainment = 24,
			Music = 10,
			NewsAndBlogs = 25,
			People = 22,
			PetsAndAnimals = 15,
			ScienceAndTechnology = 26,
			Sports = 17,
			TravelAndPlaces = 19,
			VideoGames = 20
		};

		public enum TimeRange {
			Day = 0,
			Week = 1,
			Month = 2,
			All = 3
		};

		/// <summary>
		/// Constructor
		/// </summary>
		public YouTube()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="developer_id">DeveloperID</param>
		public YouTube(string developer_id)
		{
			this.DeveloperID = developer_id;
		}

		/// <summary>
		/// Fetches the profile of a given user
		/// </summary>
		/// <param name="Username">Username</param>
		/// <returns>Profile</returns>
		public Profile GetProfile(string Username) 
		{
			// Returns null when the reply status is not "ok". Network and XML errors from Load
			// propagate as exceptions.
			Profile User = new Profile();
			XmlDocument xmlDoc = new XmlDocument();
			// A null resolver stops XmlDocument from fetching external DTDs or entities named in
			// the reply.
			xmlDoc.XmlResolver = null;

			xmlDoc.Load("http://www.youtube.com/api2_rest?method=youtube.users.get_profile&dev_id=" + DeveloperID + "&user=" + Uri.EscapeDataString(Username));

			XmlElement xmlRoot = xmlDoc.DocumentElement;
			

			// The root element must carry a status attribute. Without one, Attributes["status"] is
			// null and this line throws NullReferenceException.
			if (xmlRoot.Attributes["status"].Value == "ok") 
			{		
				// The fields are expected as children of the root's first child. Element names
				// that are not listed are ignored.
				foreach (XmlNode xmlValue in xmlRoot.FirstChild.ChildNodes) 
				{
					switch (xmlValue.Name) 
					{
						case "first_name":
							User.FirstName = xmlValue.InnerText;
							break;
						case "last_name":
							User.LastName = xmlValue.InnerText;
							break;
						case "about_me":
							User.About = xmlValue.InnerText;
							break;
						case "age":
							// An empty age is allowed and leaves Age at 0. The other counts below
							// use Int32.Parse with no such check, so an empty or non-numeric value
							// throws FormatException.
							if (xmlValue.InnerText != null && xmlValue.InnerText != "")
								User.Age = Int32.Parse(xmlValue.InnerText); 
							break;
						case "video_upload_count":
							User.NoUploads = Int32.Parse(xmlValue.InnerText);
							break;
						case "video_watch_count":
							User.NoWatch = Int32.Parse(xmlValue.InnerText);
							break;
						case "homepage":
							User.Homepage = xmlValue.InnerText;
							break;
						case "hometown":
							User.Hometown = xmlValue.InnerText;
							break;
						case "gender":
							User.Gender = xmlValue.InnerText;
							break;
						case "occupations":
							User.Occupation = xmlValue.InnerText;
							break;
						case "companies":
							User.Company = xmlValue.InnerText;
							break;
						case "city":
							User.City = xmlValue.InnerText;
							break;
						case "country":
							User.Country = xmlValue.InnerText;
							break;
						case "books":
							User.Books = xmlValue.InnerText;
							break;
						case "hobbies":
							User.Hobbies = xmlValue.InnerText;
							break;
						case "movies":
							User.Movies = xmlValue.InnerText;
							break;
						case "relationship":
							User.Relationship = xmlValue.InnerText;
							break;
						case "friend_count":
							User.NoFriends = Int32.Parse(xmlValue.InnerText);
							break;
						case "favorite_video_count":
							User.NoFavorites = Int32.Parse(xmlValue.InnerText);
							break;
						case "currently_on":
							// Boolean.Parse accepts only "true" or "false", in any letter case.
							// Any other value, "1" included, throws FormatException.
							User.Online = Boolean.Parse(xmlValue.InnerText);
							break;
						default:
							break;

					}
				}
				// Username comes from the argument, not from the reply.
				User.Username = Username;
				return User;
			}
			else
				return null;
		}

		/// <summary>
		/// Fetches list of favorite videos of supplied user
		/// </summary>
		/// <param name="User">Profile</param>
		/// <returns>Video</returns>
		public Video[] GetFavoriteVideos(Profile User) 
		{
			// User must not be null. This applies to every overload below that takes a Profile.
			return GetFavoriteVideos(User.Username);
		}

		/// <summary>
		/// Fetches list of favorite videos of supplied user
		/// </summary>
		/// <param name="Username">Username</param>
		/// <returns>Video</returns>
		public Video[] GetFavoriteVideos(string Username) 
		{
			return GetVideoList("http://www.youtube.com/api2_rest?method=youtube.users.list_favorite_videos&dev_id=" + DeveloperID + "&user=" + Uri.EscapeDataString(Username));
		}

		/// <summary>
		/// Fetches list of friends of supplied user
		/// </summary>
		/// <param name="User">Profile</param>
		/// <returns>Profile</returns>
		public Profile[] GetFriends(Profile User)
		{
			return GetFriends(User.Username, 1);
		}

		/// <summary>
		/// Fetches list of friends of supplied user
		/// </summary>
		/// <param name="User">Profile</param>
		/// <param name="AbsolutePage">Page</param>
		/// <returns>Profile</returns>
		public Profile[] GetFriends(Profile User, int AbsolutePage)
		{
			return GetFriends(User.Username, AbsolutePage, 20);
		}

		/// <summary>
		/// Fetches list of friends of supplied user
		/// </summary>
		/// <param name="User">Profile</param>
		/// <param name="AbsolutePage">Page</param>
		/// <param name="PageSize">Size of page</param>
		/// <returns>Profile</returns>
		public Profile[] GetFriends(Profile User, int AbsolutePage, int PageSize)
		{
			return GetFriends(User.Username, AbsolutePage, PageSize);
		}

		/// <summary>
		/// Fetches list of friends of supplied user
		/// </summary>
		/// <param name="Username">Username</param>
		/// <returns>Profile</returns>
		public Profile[] GetFriends(string Username) 
		{
			return GetFriends(Username, 1);
		}

		/// <summary>
		/// Fetches list of friends of supplied user
		/// </summary>
		/// <param name="Username">Username</param>
		/// <param name="AbsolutePage">Page</param>
		/// <returns>Profile</returns>
		public Profile[] GetFriends(string Username, int AbsolutePage) 
		{
			return GetFriends(Username, AbsolutePage, 20);
		}

		/// <summary>
		/// Fetches list of friends of supplied user
		/// </summary>
		/// <param name="Username">Username</param>
		/// <param name="AbsolutePage">Page</param>
		/// <param name="PageSize">Size of page</param>
		/// <returns>Profile</returns>
		public Profile[] GetFriends(string Username, int AbsolutePage, int PageSize) 
		{
			// Returns an empty array, never null, when the status is not "ok". Only "friend"
			// children become entries.
			ArrayList List = new ArrayList();
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;

			xmlDoc.Load("http://www.youtube.com/api2_rest?method=youtube.users.list_friends&dev_id=" + DeveloperID + "&user=" + Uri.EscapeDataString(Username) + "&page=" + AbsolutePage.ToString() + "&per_page=" + PageSize.ToString());

			XmlElement xmlRoot = xmlDoc.DocumentElement;

			if (xmlRoot.Attributes["status"].Value == "ok") 
			{	
				foreach (XmlNode xmlValue in xmlRoot.FirstChild.ChildNodes) 
				{
					if (xmlValue.Name == "friend") 
					{
						Profile User = new Profile();
						foreach (XmlNode xmlHold in xmlValue.ChildNodes) 
						{
							switch (xmlHold.Name) 
							{
								case "user":
									User.Username = xmlHold.InnerText;
									break;
								case "video_upload_count":
									User.NoUploads = Int32.Parse(xmlHold.InnerText);
									break;
								case "friend_count":
									User.NoFriends = Int32.Parse(xmlHold.InnerText);
									break;
								case "favorite_count":
									User.NoFavorites = Int32.Parse(xmlHold.InnerText);
									break;
								default:
									break;
							}
						}
						// A friend is added even when none of its fields were recognised. Such an
						// entry has a null Username and zero counts.
						List.Add(User);
					}
				}
			}
			return (Profile[]) List.ToArray(typeof(Profile));
		}

		/// <summary>
		/// Fetches supplied videos details
		/// </summary>
		/// <param name="VideoID">VideoID</param>
		/// <returns>Video</returns>
		public Video GetVideo(string VideoID) 
		{
			// Returns null when the status is not "ok". VideoID is copied from the argument after
			// parsing.
			Video Video = new Video();
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;

			xmlDoc.Load("http://www.youtube.com/api2_rest?method=youtube.videos.get_details&dev_id=" + DeveloperID + "&video_id=" + Uri.EscapeDataString(VideoID));

			XmlElement xmlRoot = xmlDoc.DocumentElement;

			if (xmlRoot.Attributes["status"].Value == "ok") 
			{			
				foreach (XmlNode xmlValue in xmlRoot.FirstChild.ChildNodes) 
				{
					switch (xmlValue.Name) 
					{
						case "author":
							Video.Author = xmlValue.InnerText;
							break;
						case "title":
							Video.Title = xmlValue.InnerText;
							break;
						case "rating_avg":
							Video.AvgRating = Double.Parse(xmlValue.InnerText, CultureInfo.InvariantCulture);
							break;
						case "rating_count":
							Video.NoRatings = Int32.Parse(xmlValue.InnerText);
							break;
						case "tags":
							Video.Tags = xmlValue.InnerText;
							break;
						case "description":
							Video.Description = xmlValue.InnerText;
							break;
						case "update_time":
							// Times are Unix seconds added to 1 January 1970. For example, 86400
							// gives 2 January 1970 00:00. An empty update_time becomes
							// DateTime.MinValue instead of throwing.
							if (xmlValue.InnerText != null && xmlValue.InnerText != "") 
								Video.LastUpdated = DateTime.Parse("1/1/1970", CultureInfo.InvariantCulture).AddSeconds(Double.Parse(xmlValue.InnerText));
							else
								Video.LastUpdated = DateTime.MinValue;
							break;
						case "view_count":
							Video.Views = Int32.Parse(xmlValue.InnerText);
							break;
						case "upload_time":
							// Unlike update_time, an empty upload_time is not guarded, so it
							// throws FormatException.
							Video.DateUploaded = DateTime.Parse("1/1/1970", CultureInfo.InvariantCulture).AddSeconds(Double.Parse(xmlValue.InnerText));
							break;
						case "length_seconds":
							// The value is whole seconds. For example, 125 gives a TimeSpan of
							// 00:02:05.
							Video.Length = new TimeSpan(0, 0, Int32.Parse(xmlValue.InnerText));
							break;
						case "recording_date":
							// Fixed offsets assume a "yyyy-mm-dd" layout. For example,
							// "2006-03-15" gives year 2006, month 3, day 15. A value shorter than
							// 10 characters throws ArgumentOutOfRangeException, and an impossible
							// date throws from the DateTime constructor. An empty value becomes
							// DateTime.MinValue.
							if (xmlValue.InnerText != null && xmlValue.InnerText != "") 
							{
								int year = Int32.Parse(xmlValue.InnerText.Substring(0,4));
								int month = Int32.Parse(xmlValue.InnerText.Substring(5,2));
								int day = Int32.Parse(xmlValue.InnerText.Substring(8,2));

								Video.RecordingDate = new DateTime(year,month,day);
							}
							else
								Video.RecordingDate = DateTime.MinValue;
							break;
						case "recording_location":
							Video.RecordingLocation = xmlValue.InnerText;
							break;
						case "recording_country":
							Video.RecordingCountry = xmlValue.InnerText;
							break;
						case "comment_list":
							// Only "comment" children are kept. A comment with no recognised
							// fields is still added, with null text and DatePosted equal to
							// DateTime.MinValue.
							ArrayList comments = new ArrayList();
							
							foreach (XmlNode commentHold in xmlValue.ChildNodes)
							{
								if (commentHold.Name == "comment")
								{
									Comment comment = new Comment();
									foreach (XmlNode xmlHold in commentHold.ChildNodes) 
									{
										switch (xmlHold.Name) 
										{
											case "author":
												comment.Author = xmlHold.InnerText;
												break;
											case "text":
												comment.CommentText = xmlHold.InnerText;
												break;
											case "time":
												comment.DatePosted = DateTime.Parse("1/1/1970", CultureInfo.InvariantCulture).AddSeconds(Double.Parse(xmlHold.InnerText));
												break;
											default:
												break;
										}
									}
									comments.Add(comment);
								}
							}
							
							Video.Comments = (Comment[])comments.ToArray(typeof(Comment));
							// NoComments counts the parsed comment elements, not a count reported
							// by the server. If comment_list is absent, NoComments stays 0 and
							// Comments stays null.
							Video.NoComments = comments.Count;
							
							break;
						case "channel_list":
							ArrayList channels = new ArrayList();
							
							foreach (XmlNode channelHold in xmlValue.ChildNodes) 
							{
								if (channelHold.Name == "channel")
									channels.Add(channelHold.InnerText);

							}
							// Channels stays null when the reply has no channel_list, and becomes
							// an empty array when the list has no "channel" children.
							Video.Channels = (string[])channels.ToArray(typeof(string));
							break;
						case "thumbnail_url":
							Video.ThumbnailUrl = xmlValue.InnerText;
							break;
						case "url":
							Video.YouTubeUrl = xmlValue.InnerText;
							break;
						default:
							break;
					}
				}
				Video.VideoID = VideoID;
				return Video;
			}
			else
				return null;
		}

		/// <summary>
		/// Fetches a list of Videos matching a specific tag 
		/// </summary>
		/// <param name="Tag">tag</param>
		/// <returns>Video</returns>
		public Video[] GetTaggedVideos(string Tag)
		{
			return GetTaggedVideos(Tag, 1);
		}
	
		/// <summary>
		/// Fetches a list of Videos matching a specific tag 
		/// </summary>
		/// <param name="Tag">tag</param>
		/// <param name="AbsolutePage">Page</param>
		/// <returns>Video</returns>
		public Video[] GetTaggedVideos(string Tag, int AbsolutePage)
		{
			return GetTaggedVideos(Tag, AbsolutePage, 20);
		}

		/// <summary>
		/// Fetches a list of Videos matching a specific tag 
		/// </summary>
		/// <param name="Tag">tag</param>
		/// <param name="AbsolutePage">Page</param>
		/// <param name="PageSize">Size of page</param>
		/// <returns>Video</returns>
		public Video[] GetTaggedVideos(string Tag, int AbsolutePage, int PageSize)
		{
			return GetVideoList("http://www.youtube.com/api2_rest?method=youtube.videos.list_by_tag&dev_id=" + DeveloperID + "&tag=" + Uri.EscapeDataString(Tag) + "&page=" + AbsolutePage.ToString() + "&per_page=" + PageSize.ToString());
		}

		/// <summary>
		/// Fetches a list of videos from a specific user 
		/// </summary>
		/// <param name="User">Profile</param>
		/// <returns>Video</returns>
		public Video[] GetUserVideos(Profile User) 
		{
			return GetUserVideos(User.Username);
		}

		/// <summary>
		/// Fetches a list of videos from a specific user 
		/// </summary>
		/// <param name="User">Profile</param>
		/// <param name="AbsolutePage">Page</param>
		/// <returns>Video</returns>
		public Video[] GetUserVideos(Profile User, int AbsolutePage) 
		{
			return GetUserVideos(User.Username, AbsolutePage);
		}

		/// <summary>
		/// Fetches a list of videos from a specific user 
		/// </summary>
		/// <param name="User">Profile</param>
		/// <param name="AbsolutePage">Page</param>
		/// <param name="PageSize">Size of page</param>
		/// <returns>Video</returns>
		public Video[] GetUserVideos(Profile User, int AbsolutePage, int PageSize) 
		{
			return GetUserVideos(User.Username, AbsolutePage, PageSize);
		}

		/// <summary>
		/// Fetches a list of videos from a specific user 
		/// </summary>
		/// <param name="Username">Username</param>
		/// <returns>Video</returns>
		public Video[] GetUserVideos(string Username)
		{
			return GetUserVideos(Username, 1);
		}

		/// <summary>
		/// Fetches a list of videos from a specific user 
		/// </summary>
		/// <param name="Username">Username</param>
		/// <param name="AbsolutePage">Page</param>
		/// <returns>Video</returns>
		public Video[] GetUserVideos(string Username, int AbsolutePage)
		{
			return GetUserVideos(Username, AbsolutePage, 20);
		}

		/// <summary>
		/// Fetches a list of videos from a specific user 
		/// </summary>
		/// <param name="Username">Username</param>
		/// <param name="AbsolutePage">Page</param>
		/// <param name="PageSize">Size of page</param>
		/// <returns>Video</returns>
		public Video[] GetUserVideos(string Username, int AbsolutePage, int PageSize)
		{
			return GetVideoList("http://www.youtube.com/api2_rest?method=youtube.videos.list_by_user&dev_id=" + DeveloperID + "&user=" + Uri.EscapeDataString(Username) + "&page=" + AbsolutePage.ToString() + "&per_page=" + PageSize.ToString());
		}
		
		/// <summary>
		/// Fetches random list of featured videos 
		/// </summary>
		/// <returns>Video</returns>
		public Video[] GetFeaturedVideos() 
		{
			return GetVideoList("http://www.youtube.com/api2_rest?method=youtube.videos.list_featured&dev_id=" + DeveloperID);
		}
	
		/// <summary>
		/// Fetches a list of Related videos matching a specific query 
		/// </summary>
		/// <param name="Query">tag</param>
		/// <returns>Video</returns>
		public Video[] GetRelatedVideos(string Query)
		{
			return GetRelatedVideos(Query, 1);
		}
	
		/// <summary>
		/// Fetch a list of Related videos matching a specific query 
		/// </summary>
		/// <param name="Query">Query</param>
		/// <param name="AbsolutePage">Page</param>
		/// <returns>Video</returns>
		public Video[] GetRelatedVideos(string Query, int AbsolutePage)
		{
			return GetRelatedVideos(Query, AbsolutePage, 20);
		}

		/// <summary>
		/// Fetches a list of Related videos matching a specific query 
		/// </summary>
		/// <param name="Query">Query</param>
		/// <param name="AbsolutePage">Page</param>
		/// <param name="PageSize">Size of page</param>
		/// <returns>Video</returns>
		public Video[] GetRelatedVideos(string Query, int AbsolutePage, int PageSize)
		{
			// The query is sent in the tag parameter.
			return GetVideoList("http://www.youtube.com/api2_rest?method=youtube.videos.list_by_related&dev_id=" + DeveloperID + "&tag=" + Uri.EscapeDataString(Query) + "&page=" + AbsolutePage.ToString() + "&per_page=" + PageSize.ToString());
		}


		/// <summary>
		/// Fetches a playlist by ID
		/// </summary>
		/// <param name="PlaylistID">PlaylistID</param>
		/// <returns>Video</returns>
		public Video[] GetPlaylist(string PlaylistID)
		{
			return GetPlaylist(PlaylistID, 1);
		}
	
		/// <summary>
		/// Fetches a playlist by ID
		/// </summary>
		/// <param name="PlaylistID">PlaylistID</param>
		/// <param name="AbsolutePage">Page</param>
		/// <returns>Video</returns>
		public Video[] GetPlaylist(string PlaylistID, int AbsolutePage)
		{
			return GetPlaylist(PlaylistID, AbsolutePage, 20);
		}

		/// <summary>
		/// Fetches a playlist by ID
		/// </summary>
		/// <param name="PlaylistID">PlaylistID</param>
		/// <param name="AbsolutePage">Page</param>
		/// <param name="PageSize">Size of page</param>
		/// <returns>Video</returns>
		public Video[] GetPlaylist(string PlaylistID, int AbsolutePage, int PageSize)
		{
			return GetVideoList("http://www.youtube.com/api2_rest?method=youtube.videos.list_by_playlist&dev_id=" + DeveloperID + "&id=" + Uri.EscapeDataString(PlaylistID) + "&page=" + AbsolutePage.ToString() + "&per_page=" + PageSize.ToString());
		}

		/// <summary>
		/// Fetches a list of most popular videos in supplied timeframe
		/// </summary>
		/// <param name="timerange">TimeRange</param>
		/// <returns>Video</returns>
		public Video[] GetPopularVideos(TimeRange timerange) 
		{
			// TimeRangeString maps any value outside the enum to "all".
			return GetVideoList("http://www.youtube.com/api2_rest?method=youtube.videos.list_popular&dev_id=" + DeveloperID + "&time_range=" + TimeRangeString(timerange));
		}

		/// <summary>
		/// Fetches a list of videos matching supplied tag in given category
		/// </summary>
		/// <param name="Category">YouTubeDotNet.YouTube.Categories</param>
		/// <param name="Tag">tag</param>
		/// <returns>Video</returns>
		public Video[] GetCategoryTaggedVideos(Categories Category, string Tag)
		{
			return GetCategoryTaggedVideos(Category, Tag, 1);
		}
	
		/// <summary>
		/// Fetches a list of videos matching supplied tag in given category
		/// </summary>
		/// <param name="Category">YouTubeDotNet.YouTube.Categories</param>
		/// <param name="Tag">tag</param>
		/// <param name="AbsolutePage">Page</param>
		/// <returns>Video</returns>
		public Video[] GetCategoryTaggedVideos(Categories Category, string Tag, int AbsolutePage)
		{
			return GetCategoryTaggedVideos(Category, Tag, AbsolutePage, 20);
		}

		/// <summary>
		/// Fetches a list of videos matching supplied tag in given category
		/// </summary>
		/// <param name="Category">YouTubeDotNet.YouTube.Categories</param>
		/// <param name="Tag">tag</param>
		/// <param name="AbsolutePage">Page</param>
		/// <param name="PageSize">Size of page</param>
		/// <returns>Video</returns>
		public Video[] GetCategoryTaggedVideos(Categories Category, string Tag, int AbsolutePage, int PageSize)
		{
			return GetVideoList("http://www.youtube.com/api2_rest?method=youtube.videos.list_by_category_and_tag&dev_id=" + DeveloperID + "&category_id=" + CategoryString(Category) + "&tag=" + Uri.EscapeDataString(Tag) + "&page=" + AbsolutePage.ToString() + "&per_page=" + PageSize.ToString());
		}

		/// <summary>
		/// Method to fetch a list of videos from a supplied URL
		/// </summary>
		/// <param name="URL">URL</param>
		/// <returns>Video</returns>
		private Video[] GetVideoList(string URL) 
		{
			// This is the shared parser for every list call. It returns an empty array, never
			// null, when the status is not "ok". Only "video" children become entries, in reply
			// order.
			ArrayList List = new ArrayList();
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(URL);

			XmlElement xmlRoot = xmlDoc.DocumentElement;

			if (xmlRoot.Attributes["status"].Value == "ok") 
			{	
				foreach (XmlNode xmlValue in xmlRoot.FirstChild.ChildNodes)
				{
					if (xmlValue.Name == "video") 
					{
						Video Video = new Video();
						foreach (XmlNode xmlHold in xmlValue.ChildNodes) 
						{
							switch (xmlHold.Name) 
							{
								case "author":
									Video.Author = xmlHold.InnerText;
									break;
								case "id":
									Video.VideoID = xmlHold.InnerText;
									break;
								case "title":
									Video.Title = xmlHold.InnerText;
									break;
								case "length_seconds":
									Video.Length = new TimeSpan(0, 0, Int32.Parse(xmlHold.InnerText));
									break;
								case "rating_avg":
									Video.AvgRating = Double.Parse(xmlHold.InnerText, CultureInfo.InvariantCulture);
									break;
								case "rating_count":
									Video.NoRatings = Int32.Parse(xmlHold.InnerText);
									break;
								case "description":
									Video.Description = xmlHold.InnerText;
									break;
								case "view_count":
									Video.Views = Int32.Parse(xmlHold.InnerText);
									break;
								case "upload_time":
									// Same epoch arithmetic as GetVideo: Unix seconds added to 1
									// January 1970.
									Video.DateUploaded = DateTime.Parse("1/1/1970", CultureInfo.InvariantCulture).AddSeconds(Double.Parse(xmlHold.InnerText));
									break;
								case "comment_count":
									int countHold = 0;
									// TryParse lets an empty or non-numeric comment_count leave
									// NoComments at 0 instead of throwing.
									if (Int32.TryParse(xmlHold.InnerText, out countHold))
										Video.NoComments = countHold;
									break;
								case "tags":
									Video.Tags = xmlHold.InnerText;
									break;
								case "url":
									Video.YouTubeUrl = xmlHold.InnerText;
									break;
								case "thumbnail_url":
									Video.ThumbnailUrl = xmlHold.InnerText;
								    break;
								default:
									break;
							}
						}					
						List.Add(Video);
					}
				}
			}
			return (Video[]) List.ToArray(typeof(Video));
		}


		/// <summary>
		/// Method to return TimeRange as a string
		/// </summary>
		/// <param name="timerange">TimeRange</param>
		/// <returns>string</returns>
		private string TimeRangeString(TimeRange timerange) 
		{
			// The default branch catches integers cast to TimeRange that are not named members.
			switch (timerange) 
			{
				case TimeRange.Day:
					return "day";
				case TimeRange.Week:
					return "week";
				case TimeRange.Month:
					return "month";
				case TimeRange.All:
					return "all";
				default:
					return "all";
			}

		}

		/// <summary>
		/// Method to return Category as a string
		/// </summary>
		/// <param name="category">YouTubeDotNet.YouTube.Categories</param>
		/// <returns>string</returns>
		private string CategoryString(Categories category) 
		{
			// The returned strings match the enum's numeric values. An unnamed value cast to
			// Categories returns "0".
			switch (category) 
			{
				case Categories.ArtsAndAnimation:
					return "1";
				case Categories.AutosAndVehicles:
					return "2";
				case Categories.Comedy:
					return "23";
				case Categories.Entertainment:
					return "24";
				case Categories.Music:
					return "10";
				case Categories.NewsAndBlogs:
					return "25";
				case Categories.People:
					return "22";
				case Categories.PetsAndAnimals:
					return "15";
				case Categories.ScienceAndTechnology:
					return "26";
				case Categories.Sports:
					return "17";
				case Categories.TravelAndPlaces:
					return "19";
				case Categories.VideoGames:
					return "20";
				default:
					return "0";
			}

		}
	}
}
