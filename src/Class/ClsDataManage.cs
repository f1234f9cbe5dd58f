/*
 * Runs a SQL query on the connection given beforehand through the write-only SetMyConnection and
 * fills the rows into the DataSet as a table named Table.
 */
using System.Data;
using System.Data.OleDb;

/// <summary>
/// 数据管理：在给定的连接上执行查询并填充数据集。
/// </summary>
public class ClsDataManage
{
    private OleDbConnection myConnection;

    public OleDbConnection SetMyConnection
    {
        set { myConnection = value; }
    }

    public void GetDataSet(ref DataSet vDataSet, string vSql)
    {
        OleDbDataAdapter myDataAdapter = new OleDbDataAdapter(vSql, myConnection);
        myDataAdapter.Fill(vDataSet, "Table");
    }
}
