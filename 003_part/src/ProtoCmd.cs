namespace ProtoCmd
{
}
