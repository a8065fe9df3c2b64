/// <summary> putItem_op under its second name. </summary>
public class putItem_op_new : putItem_op
{
}
