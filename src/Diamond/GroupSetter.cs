/*
 * Places copies of temp_monster in a formation around pivot when the scene starts. The Column type
 * lays out monster_count copies in rows of up to max_row_count, centred on the pivot. It builds
 * one row per frame and leaves an extra gap after the middle of the first row.
 */
using MoreMountains.TopDownEngine;
using System.Collections;
using UnityEngine;


public class GroupSetter : MoreMountains.Tools.MMMonoBehaviour
{
    public enum CorpsType
    {
        Row,
        Column,
        Circle,
        End
    }

    [MoreMountains.Tools.MMInspectorGroup("임시 세팅 값들", true, 10)]
    public int monster_count;
    public CorpsType corps_setting_type;
    public GameObject temp_monster;
    public Transform pivot;

    [MoreMountains.Tools.MMInspectorGroup("원형 군집 프로퍼티", true, 14)]
    public int default_angle;

    [MoreMountains.Tools.MMInspectorGroup("세로 군집 프로퍼티", true, 14)]
    public int max_row_count;
    public float row_correction_value;
    public float column_correction_value;

    [MoreMountains.Tools.MMInspectorGroup("가로 군집 프로퍼티", true, 14)]
    public int max_column_count;
    void Start()
    {
        SpawnMonster();
    }

    void SpawnMonster()
    {
        switch (corps_setting_type)
        {
            case CorpsType.Column:
                StartCoroutine(SettingMonsterRowCorps());
                break;
        }
    }

    IEnumerator SettingMonsterRowCorps()
    {
        // Cap per row is max_row_count, limited to monster_count; there are monster_count /
        // max_row_count + 1 rows, e.g. 7 monsters with 3 per row give rows of 3, 3 and 1. A
        // max_row_count of 0 makes the division throw.
        int column_will_setting_count = max_row_count;
        int row_will_setting_count = (monster_count / max_row_count) + 1;
        if (column_will_setting_count > monster_count)
        {
            column_will_setting_count = monster_count;
        }
        Vector2 startPosition = pivot.position;
        // Shifts the start left by half the row width, e.g. spacing 2 with 3 per row moves it 3
        // units left.
        startPosition.x -= column_correction_value * column_will_setting_count / 2;
        Vector2 will_set_position = startPosition;
        for (int j = 0; j < row_will_setting_count; j++)
        {
            for (int i = 0; i < column_will_setting_count; i++)
            {
                // Stops the last row once monster_count copies exist.
                if (j * column_will_setting_count + i >= monster_count)
                {
                    break;
                }
                Instantiate(temp_monster).transform.position = will_set_position;
                // After the middle slot of the first row only, the step doubles to leave a gap;
                // with 3 per row that slot is index 1.
                if (j == 0 && i == column_will_setting_count / 2)
                {
                    will_set_position.x += column_correction_value * 2;
                }
                else
                {
                    will_set_position.x += column_correction_value;
                }
            }
            if (j == 0)
            {
                // Changes the field itself, so every later row, and any later call, uses spacing
                // plus 1.
                column_correction_value += 1;
            }
            will_set_position.x = startPosition.x;
            will_set_position.y += row_correction_value;
            // Yields so that each row is built on its own frame.
            yield return null;
        }
    }
}
