/*
 * Runs a timed skewer-building game. Each round shows a target count for every active dish, the
 * player taps four foods onto the skewer, and a match scores a point. BtnStart sets the dish count
 * and starts GameTimer. BtnSetFood feeds SetFood, which starts CheckFood once the fourth slot
 * fills; CheckFood scores, may add dishes, then resets the skewer and target. When the timer runs
 * out, TimeUp compares game_score with game_norma and invokes clear or faild; InitGame runs before
 * BtnStart to reset the score and the extra dishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class St06_MiniGame : MonoBehaviour
{
    private int game_score;
    private string game_target;
    /// <summary>
    /// Number of dishes in play, 4 to 6; also the length of the target and check strings.
    /// </summary>
    private int dish_cnt;
    /// <summary>
    /// Set for a short time after each food tap so that taps arriving at once are dropped.
    /// </summary>
    private bool dish_limiter;
    /// <summary>
    /// The running CheckFood coroutine, kept so TimeUp can stop it.
    /// </summary>
    private IEnumerator check_food;

    /// <summary>
    /// Off-screen point the target frame slides in from.
    /// </summary>
    private Vector3 slide_start = new Vector3(7.5f, 0.0f, -0.01f);
    private Vector3 slide_end = new Vector3(-7.5f, 0.0f, -0.01f);

    public int timer_limit;
    public int game_norma;
    /// <summary>
    /// Scores at which dish 4 and dish 5 are added; 0 means the dish is present from the start.
    /// </summary>
    public int add_dish_01, add_dish_02;

    [SerializeField]
    private UnityEvent clear;
    [SerializeField]
    private UnityEvent faild;

    public GameObject main_kushi;
    public GameObject[] foods;
    public GameObject[] dish_foods;
    public GameObject kira;
    public GameObject tuto_start;

    public TweenPosition target_frame;
    public GameObject[] target_base;
    public SpriteController[] target_num;
    public SpriteController[] timer_count;
    public SpriteController[] score_num;
    public SpriteController[] norma_num;
    public GameObject[] sign;

    // ゲームの初期化
    public void InitGame() {
        dish_cnt = 4;   // お皿の初期表示数
        game_score = 0; // スコアの初期化
        game_target = string.Empty; // ターゲットを空白に

        // ターゲットお皿の初期化
        dish_foods[4].SetActive(false);
        dish_foods[5].SetActive(false);
        target_base[4].SetActive(false);
        target_base[5].SetActive(false);

        // スコアの初期化
        int scoreVal10 = game_score / 10 % 10;
        int scoreVal01 = game_score % 10;
        score_num[0].ChangeNum(scoreVal01);
        score_num[1].ChangeNum(scoreVal10);

        // ノルマの設定
        int normaVal10 = game_norma / 10 % 10;
        int normaVal01 = game_norma % 10;
        norma_num[0].ChangeNum(normaVal01);
        norma_num[1].ChangeNum(normaVal10);
    }
    
    // ゲームのリセット
    private void InitKushi() {
        // 串
        for(int i = 0; i < foods.Length; i++) {
            foods[i].SetActive(false);
        }
        
        // 押せるかどうかの状態
        for(int i = 0; i < dish_foods.Length; i++) {
            dish_foods[i].GetComponent<Collider>().enabled = true;
        }

        main_kushi.SetActive(true);
    }

    // お題の初期化
    private void InitTarget() {
        game_target = string.Empty;
        // All six counters are cleared, then four random picks among the first dish_cnt dishes
        // each add one, so the counts always total 4. Example with dish_cnt 4 and picks 0,2,2,3:
        // the counts 1,0,2,1 give the target "1021".
        for(int i = 0; i < 6; i++) {
            target_num[i].ChangeNum(0);
        }
        for(int i = 0; i < 4; i++) {
            int target = Random.Range(0, dish_cnt);
            int targetVal = target_num[target].GetNowSpriteNum();
            target_num[target].ChangeNum(targetVal + 1);
        }
        for(int i = 0; i < dish_cnt; i++) {
            int targetVal = target_num[i].GetNowSpriteNum();
            game_target = game_target + string.Empty + targetVal;
        }
        // お題を出すアニメーション
        target_frame.from = slide_start;
        target_frame.to = new Vector3(0.0f, 0.0f, -0.01f);
        target_frame.ResetToBeginning();
        target_frame.PlayForward();
    }

    public void BtnStart() {
        AudioController.Play("mini_start");
        tuto_start.SetActive(false);
        // add_dish_01 or add_dish_02 of 0 puts that dish in play before the first round; the
        // second test runs last, so it sets dish_cnt to 6.
        if(add_dish_01 == 0) {
            dish_foods[4].SetActive(true);
            target_base[4].SetActive(true);
            dish_cnt = 5;
        }
        if(add_dish_02 == 0) {
            dish_foods[5].SetActive(true);
            target_base[5].SetActive(true);
            dish_cnt = 6;
        }
        InitKushi();
        InitTarget();
        StartCoroutine(GameTimer());
    }

    public void BtnSetFood(int num) {
        if(!dish_limiter) {
            AudioController.Play("mini_kushi");
            SetFood(num);
            StartCoroutine(DishLimiter(0.01f));
        }
    }

    // 食材を串に追加
    private void SetFood(int num) {
        // The first hidden slot takes the food. Filling slot 3, the fourth, starts CheckFood;
        // otherwise the loop stops after one slot.
        for(int i = 0; i < foods.Length; i++) {
            if(!foods[i].activeSelf) {
                foods[i].GetComponent<SpriteController>().ChangeNum(num); // 数値を反映
                foods[i].SetActive(true);
                if(i == 3) {
                    check_food = null;
                    check_food = CheckFood();
                    StartCoroutine(check_food);
                } else {
                    break;
                }
            }
        }
    }

    private void ScoreUp() {
        game_score = game_score + 1;
        int scoreVal10 = game_score / 10 % 10;
        int scoreVal01 = game_score % 10;
        score_num[0].ChangeNum(scoreVal01);
        score_num[1].ChangeNum(scoreVal10);
    }

    // タイマー
    private IEnumerator GameTimer() {

        // Counts from timer_limit down to 0 inclusive at one step per second, so timer_limit 30
        // lasts about 31 seconds.
        for (int i = timer_limit; i >= 0; i--) {
            int Num10 = (i / 10) % 10;
            int Num01 = i % 10;
            timer_count[0].ChangeNum(Num01);
            timer_count[1].ChangeNum(Num10);
            yield return new WaitForSeconds(1.0f);
        }
        yield return null;
        StartCoroutine(TimeUp());
    }

    private IEnumerator TimeUp() {
        AudioController.Play("mini_check");
        // A check still running is stopped so it cannot score or reset the skewer after time is
        // up.
        if (check_food != null) {
            StopCoroutine(check_food);
        }
        check_food = null;

        // 押せないようにする
        for(int i = 0; i < dish_foods.Length; i++) {
            dish_foods[i].GetComponent<Collider>().enabled = false;
        }
        main_kushi.SetActive(false);

        // ターゲットを画面外へ
        target_frame.enabled = false;
        target_frame.from = slide_start;
        target_frame.to = new Vector3(0.0f, 0.0f, -0.01f);
        target_frame.ResetToBeginning();
        yield return new WaitForSeconds(2.0f);

        // サイン
        AudioController.Play("mini_pon");
        // Reaching game_norma exactly counts as a clear.
        if(game_score >= game_norma) {
            sign[0].SetActive(true);
            yield return new WaitForSeconds(2.0f);
            clear.Invoke();
        } else {
            sign[1].SetActive(true);
            yield return new WaitForSeconds(2.0f);
            faild.Invoke();
        }
        sign[0].SetActive(false);
        sign[1].SetActive(false);
    }

    private IEnumerator CheckFood() {
        string food_check = string.Empty;
        int[] food_num = new int[6];

        // Dish colliders stay off until InitKushi turns them back on after the result.
        for(int i = 0; i < dish_foods.Length; i++) {
            dish_foods[i].GetComponent<Collider>().enabled = false;
        }

        // Counts how many of the four foods show each sprite number, then joins the first dish_cnt
        // counts in the same form as game_target. Example: foods 0,2,2,3 give counts 1,0,2,1 and
        // "1021", matching the target in InitTarget.
        for(int i = 0; i < 4; i++) {
            int food = foods[i].GetComponent<SpriteController>().GetNowSpriteNum();
            food_num[food]++;
        }

        for(int i = 0; i < dish_cnt; i++) {
            food_check = food_check + string.Empty + food_num[i];
        }

        if(food_check == game_target) {
            ScoreUp();
            yield return StartCoroutine(ClearSign());
        } else {
            yield return StartCoroutine(FaildSign());
        }
        // A dish is added only when the score equals add_dish_01 or add_dish_02 exactly; with
        // add_dish_01 at 3, the fifth dish appears after the third correct skewer.
        if(game_score == add_dish_01) {
            dish_foods[4].SetActive(true);
            target_base[4].SetActive(true);
            dish_cnt = 5;
        }
        if(game_score == add_dish_02) {
            dish_foods[5].SetActive(true);
            target_base[5].SetActive(true);
            dish_cnt = 6;
        }
        InitKushi();
        InitTarget();
    }

    private IEnumerator ClearSign() {
        TweenAlpha kira_a = kira.GetComponent<TweenAlpha>();
        TweenRotation kira_r = kira.GetComponent<TweenRotation>();
        kira.SetActive(true);
        kira_a.ResetToBeginning();
        kira_r.ResetToBeginning();
        kira_a.PlayForward();
        kira_r.PlayForward();
        AudioController.Play("mini_clear");
        yield return new WaitForSeconds(0.5f);
        kira.SetActive(false);
    }

    private IEnumerator FaildSign() {
        AudioController.Play("mini_faild");
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Holds dish_limiter for wait_time, 0.01 s by default, which BtnSetFood checks before
    /// accepting a tap.
    /// </summary>
    private IEnumerator DishLimiter(float wait_time = 0.01f) {
        dish_limiter = true;
        yield return new WaitForSeconds(wait_time);
        dish_limiter = false;
    }

}
