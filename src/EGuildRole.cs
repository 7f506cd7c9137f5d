/// <summary>
/// Links a role to its guild id and a fortune value.
/// </summary>
public class EGuildRole
{
    public int guild_id;
    public uint role_id;
    public uint fortune_value;
}
