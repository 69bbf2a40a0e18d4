/// <summary>
/// Base for a notice that can be displayed. Each subclass opens its own panel type in Show.
/// </summary>
internal abstract class NoticeTokenBase
{
	public abstract void Show();
}
