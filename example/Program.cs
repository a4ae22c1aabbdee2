/*
 * Reads a developer ID and a username from the command line and fetches that user's profile. The
 * returned Profile then drives the requests for the user's uploads and friends. Full details and
 * comments are fetched only for the first upload. A refused profile ends the run early, and a user
 * with no uploads gets no detail request.
 */
using System;
using YouTubeDotNet;

namespace Example
{
	/// <summary>
	/// Prints a user's profile, uploads and friends, and one video's details with its comments.
	/// Usage: Example DEVELOPER_ID USER
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			// Expects two arguments; with fewer, reading args throws IndexOutOfRangeException
			// before any request is made.
			YouTube youTube = new YouTube(args[0]);
			Profile User = youTube.GetProfile(args[1]);
			if (User == null)
			{
				Console.WriteLine("The service refused the profile of " + args[1] + ".");
				return;
			}
			Console.WriteLine(User.Username + ": " + User.FirstName + " " + User.LastName + ", " + User.City + ", " + User.NoUploads + " uploads, " + User.NoFriends + " friends, " + User.NoFavorites + " favourites");

			Video[] Videos = youTube.GetUserVideos(User);
			foreach (Video Video in Videos)
				Console.WriteLine("Video " + Video.VideoID + ": " + Video.Title + " (" + Video.Length + ", " + Video.Views + " views)");

			foreach (Profile Friend in youTube.GetFriends(User))
				Console.WriteLine("Friend " + Friend.Username + ": " + Friend.NoUploads + " uploads");

			if (Videos.Length > 0)
			{
				Video Details = youTube.GetVideo(Videos[0].VideoID);
				Console.WriteLine(Details.Title + " by " + Details.Author + ", uploaded " + Details.DateUploaded + ", " + Details.YouTubeUrl);
				Console.WriteLine(Details.Description);
				// Comments is checked for null before the loop, so a video whose Comments is null
				// prints no comment lines.
				if (Details.Comments != null)
					foreach (Comment Comment in Details.Comments)
						Console.WriteLine("  " + Comment.Author + " (" + Comment.DatePosted + "): " + Comment.CommentText);
			}
		}
	}
}
