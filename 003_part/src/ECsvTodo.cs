public class ECsvTodo : ECsvBase
{
}
