/// <summary>

/// 暂停再陆续播放

/// </summary>

public class PauseMusicEvent
{
}
