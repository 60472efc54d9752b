using System.IO;
using UnityEngine.UI;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public Text uitime;
    public Text uihightime;
    public float time = 0f;
    public float hightime = 0f;
    private string file_path;
    // Start is called before the first frame update
    void Start()
    {
        // The best time is kept in Files/highscore.txt under the data path.
        file_path = Application.dataPath + "/Files/highscore.txt";
        ReadTextFile(file_path);
    }

    // Update is called once per frame
    void Update()
    {
        // Below 10 seconds a leading zero is added, so 9.5 shows as "09.50".
        time += Time.deltaTime;
        if (time < 10f)
            uitime.text = "0" + time.ToString("f2");
        else
            uitime.text = time.ToString("f2");
    }

    public void UpdateScore()
    {

        // The new time is compared with the displayed best time, which is the last line read from
        // the file; an empty file leaves no best time, which counts as 0.
        float.TryParse(uihightime.text, out float hightimeTemp);
        if (time > hightimeTemp)
        {
            WriteScore();
        }
    }

    void ReadTextFile(string file_path)
    {
        file_path = Application.dataPath + "/Files/highscore.txt";
        // Only the last line is kept. An empty file leaves the text null.
        StreamReader inp_stm = new StreamReader(file_path);
        string strinput = null;
        while (!inp_stm.EndOfStream)
        {
            strinput = inp_stm.ReadLine();
        }
        uihightime.text = strinput;
        inp_stm.Close();
    }

    void WriteScore()
    {
        file_path = Application.dataPath + "/Files/highscore.txt";
        // Passing false overwrites the file, which then holds a single time with three decimals.
        StreamWriter outp_stm = new StreamWriter(file_path, false);
        outp_stm.WriteLine(time.ToString("f3"));
        outp_stm.Close();
    }
}
