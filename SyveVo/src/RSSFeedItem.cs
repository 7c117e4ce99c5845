/*
 * Holds one parsed RSS entry: title, link, winner text, item ID.
 */
#nullable disable
namespace SyveVo;

public class RSSFeedItem
{
  public string Title { get; set; }

  public string RSSLink { get; set; }

  public string Winner { get; set; }

  public int ItemID { get; set; }
}
