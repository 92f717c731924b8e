/*
 * Reads the question and result CSV assets once per run and publishes them through GameManager's
 * static fields. GameManager.CSVLoadFlg stops later Awake calls from loading again. Question rows
 * are regrouped into blocks of TextLineCount rows, keeping the first two columns of each row,
 * while result rows are stored unchanged.
 */
using UnityEngine;

public class CSVReader : MonoBehaviour
{
    //列の数
    private const int TextLineCount = 5;

    //テキストファイル
    [SerializeField]
    private TextAsset CSV_Question;
    [SerializeField]
    private TextAsset CSV_Results;

    //初期化
    public void Awake()
    {
        if (GameManager.CSVLoadFlg == false)
        {
            CSVLoad();

            Debug.Log(GetType().FullName + ": " + "Load Text");
        }
        else
        {
            Debug.Log(GetType().FullName + ": " + "Text Already loaded");
        }
    }

    //読み取り
    private void CSVLoad()
    {
        string[,] DataQ = MyLibrary.MyCSVLoad.CSVLoad(CSV_Question, false);
        string[,] DataR = MyLibrary.MyCSVLoad.CSVLoad(CSV_Results, false);

        GameManager.LoadText = QuestionTextSet(DataQ);
        GameManager.LoadResultsText = DataR;

        GameManager.CSVLoadFlg = true;//処理済みフラグ
    }

    //設問情報（文言と結果データ。Max2項目）の格納
    private string[,,] QuestionTextSet(string[,] TextS)
    {
        // Integer division drops leftover rows: 23 source rows give 4 questions of 5 rows, and
        // rows 20 to 22 are ignored. The source needs at least two columns.
        string[,,] QuestionText = new string[TextS.GetLength(0) / TextLineCount, TextLineCount, 2];
        int ReferenceLineNumber = 0;

        for (int intLoad_1 = 0; intLoad_1 < QuestionText.GetLength(0); intLoad_1++)
        {
            for (int intLoad_2 = 0; intLoad_2 < QuestionText.GetLength(1); intLoad_2++)
            {
                for (int intLoad_3 = 0; intLoad_3 < 2; intLoad_3++)
                {
                    QuestionText[intLoad_1, intLoad_2, intLoad_3] = TextS[ReferenceLineNumber, intLoad_3];
                }

                // Advances once per copied row, so question q, row r reads source row q * 5 + r.
                ReferenceLineNumber += 1;
            }
        }
        return QuestionText;
    }
}
