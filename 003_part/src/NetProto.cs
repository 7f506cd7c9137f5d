namespace NetProto
{
}
