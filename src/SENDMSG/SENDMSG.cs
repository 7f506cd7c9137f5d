namespace SENDMSG
{
}
