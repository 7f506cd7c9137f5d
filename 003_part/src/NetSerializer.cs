namespace NetSerializer
{
}
