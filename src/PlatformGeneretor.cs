/*
 * Builds an endless three-lane track ahead of the ball by reusing pooled transforms instead of
 * creating new ones. Start fills every pool from the prefabs, then Restart lays out the first
 * platforms in each lane. Each frame Update checks whether a lane's oldest platform has fallen
 * platformRecycleOffset behind BallSwipeController.distanceTraveled. If it has,
 * ObstaclesAndRewards raises flags for any obstacles, coins or gems that are also far enough
 * behind to reuse, and that lane's generator moves the platform forward. The lane generators share
 * the per-lane next positions and the flags, and each placer clears its own flag once it places an
 * item. When GUIListener.saveMeCalled is set, platformForBall lays a long platform ahead of the
 * ball.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformGeneretor : MonoBehaviour
{
    [SerializeField] private Transform platformPrefab;
    [SerializeField] private Transform topObstaclePrefab,
     redObstaclePrefab, deObstaclePrefab, sObstaclePrefab,
        teleporterPrefab;

    [SerializeField] private Transform coinPrefab, gemPrefab;

    /// <summary>
    /// Lane spacing on x: the left lane is offset by -horizontalGap, the middle lane sits at 0 and
    /// the right lane is offset by +horizontalGap.
    /// </summary>
    [SerializeField]
    private float horizontalGap = 4f;
    /// <summary>
    /// Pool size per lane. Restart puts every pooled platform on the track, so this also sets how
    /// far ahead each lane reaches.
    /// </summary>
    [SerializeField]
    private int numberOfPlatformObjects = 5;
    [SerializeField]
    private int numberOftopObstacle = 2, numberOfRedObstacle = 3,
     numberOfDEObstacle = 4, numberOfshrinkObstacle = 4;
    /// <summary>
    /// How far behind distanceTraveled, in z, the front item of each pool must be before it may be
    /// placed again.
    /// </summary>
    [SerializeField]
    private float platformRecycleOffset = 50f, topObstacleRecycleOffset = 20f,
     sObstacleRecycleOffset = 30f, redObstacleRecycleOffset = 30f,
     DEObstacleRecycleOffset = 10f;

    [SerializeField]
    private int numberOfCoinObjects = 40;
    /// <summary>
    /// Each coin row holds numberOfCoinObjects / 5 coins, so the default pool of 40 covers five
    /// rows of eight.
    /// </summary>
    [SerializeField]
    private float coinsRecycleOffset = 10f, CoinHeight = 0.5f,
    CoinsGap = 0.25f;

    [SerializeField]
    private int numberOfGemObjects = 1;
    [SerializeField]
    private float gemsRecycleOffset = 100f;
    [SerializeField]
    private int gemHeight = 2;

    /// <summary>
    /// In every queue, placing dequeues the front and enqueues it at the back, so Peek returns the
    /// item placed longest ago.
    /// </summary>
    private Queue<Transform> leftPlatformQueue, middlePlatformQueue, rightPlatformQueue,
    deObstacleQueue, redObstacleQueue,
    topObstacleQueue, sObstacleQueue;

    private Queue<Transform> coinQueue, gemQueue;

    /// <summary>
    /// Its z also serves as the length of the first platform in each lane.
    /// </summary>
    [SerializeField]
    private Vector3 startPosition = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Size and gap ranges are sampled per axis with Random.Range.
    /// </summary>
    [SerializeField]
    private Vector3 minSize = new Vector3(2f, 1f, 10f);
    [SerializeField]
    private Vector3 maxSize = new Vector3(2f, 1f, 20f);
    [SerializeField]
    private Vector3 minGap = new Vector3(0f, 0f, 5f);
    [SerializeField]
    private Vector3 maxGap = new Vector3(0f, 0f, 10f);

    /// <summary>
    /// Start of the next platform in each lane. The generators add the lane offset on x and half
    /// the new length on z.
    /// </summary>
    private Vector3 nextLeftPosition;
    private Vector3 nextMiddlePosition;
    private Vector3 nextRightPosition;
    /// <summary>
    /// Set by ObstaclesAndRewards when a pooled item may be reused, and cleared by the placer that
    /// uses it.
    /// </summary>
    private bool deObstacle, redObstacle, topObstacle, sObstacle,
     coins, gems, teleport;
    /// <summary>
    /// z of the last placed wall and top obstacle, used to space them while the distance is under
    /// 500.
    /// </summary>
    private float deLastobstaclePosition, topLastobstaclePosition;
    /// <summary>
    /// obstacleRow is the lane set by Update (1 left, 2 middle, 3 right). The *OnPlatform fields
    /// hold the lane that last got each obstacle kind, so no lane gets the same kind twice in a
    /// row. randomPatternBreaker holds the lane that last got any obstacle.
    /// </summary>
    private int obstacleRow, randomPatternBreaker, deOnPlatform,
     redOnPlatform, topOnPlatform, sOnPlatform;

    /// <summary>
    /// Extra platforms created by platformForBall, which destroys them on its next call.
    /// </summary>
    private List<Transform> tempPlatform;

    private void Start()
    {
        tempPlatform = new List<Transform>();
        gemQueue = new Queue<Transform>(numberOfGemObjects);
        coinQueue = new Queue<Transform>(numberOfCoinObjects);
        leftPlatformQueue = new Queue<Transform>(numberOfPlatformObjects);
        middlePlatformQueue = new Queue<Transform>(numberOfPlatformObjects);
        rightPlatformQueue = new Queue<Transform>(numberOfPlatformObjects);
        topObstacleQueue = new Queue<Transform>(numberOftopObstacle);
        redObstacleQueue = new Queue<Transform>(numberOfRedObstacle);
        deObstacleQueue = new Queue<Transform>(numberOfDEObstacle);
        sObstacleQueue = new Queue<Transform>(numberOfshrinkObstacle);
        for (int i = 0; i < numberOfGemObjects; i++)
        {
            gemQueue.Enqueue(Instantiate(gemPrefab));
        }

        for (int i = 0; i < numberOfCoinObjects; i++)
        {
            coinQueue.Enqueue(Instantiate(coinPrefab));
        }

        for (int i = 0; i < numberOftopObstacle; i++)
        {
            topObstacleQueue.Enqueue(Instantiate(topObstaclePrefab));
        }
        for (int i = 0; i < numberOfRedObstacle; i++)
        {
            redObstacleQueue.Enqueue(Instantiate(redObstaclePrefab));
        }
        for (int i = 0; i < numberOfDEObstacle; i++)
        {
            deObstacleQueue.Enqueue(Instantiate(deObstaclePrefab));
        }
        for (int i = 0; i < numberOfshrinkObstacle; i++)
        {
            sObstacleQueue.Enqueue(Instantiate(sObstaclePrefab));
        }

        // Each pass creates three instances, one for each lane.
        for (int i = 0; i < numberOfPlatformObjects; i++)
        {
            leftPlatformQueue.Enqueue(Instantiate(platformPrefab));
            middlePlatformQueue.Enqueue(Instantiate(platformPrefab));
            rightPlatformQueue.Enqueue(Instantiate(platformPrefab));
        }
        // Restart dequeues from the platform queues, so it must run after they are filled.
        Restart();
    }

    public void platformForBall()
    {
        // Cleared first, so Update calls this method only once per request.
        GUIListener.saveMeCalled = false;
        for (int i = 0; i < tempPlatform.Count; i++)
        {
            if (tempPlatform[i].gameObject)
            {
                Destroy(tempPlatform[i].gameObject);
            }
        }
        tempPlatform.Clear();

        // The rescue platform is maxSize.x wide, maxSize.y tall and 50 long.
        Vector3 scale = new Vector3(
            maxSize.x,
            maxSize.y,
            50f);
        Vector3 position = new Vector3(
            startPosition.x,
            startPosition.y,
            BallSwipeController.distanceTraveled + 20f);
        // Lowering by half the height puts the top face at startPosition.y. With maxSize.y 1, the
        // center sits at -0.5 and the top at 0.
        position.y -= scale.y * 0.5f;



        Transform[] obsArray = topObstacleQueue.ToArray();
        // With the default maxSize.z of 20, this is d + 20 + (50 + 20) / 2 = d + 55, where d is
        // the distance traveled. Obstacles before that z are cleared.
        float platformZpos = position.z + ((scale.z + maxSize.z) / 2);
        for (int i = 0; i < obsArray.Length; i++)
        {
            if (obsArray[i].position.z < platformZpos)
                obsArray[i].position = new Vector3(0f, 0f, 0f);
        }
        obsArray = deObstacleQueue.ToArray();
        for (int i = 0; i < obsArray.Length; i++)
        {
            if (obsArray[i].position.z < platformZpos)
                obsArray[i].position = new Vector3(0f, 0f, 0f);
        }
        // Middle-lane shrinking obstacles are cleared only if they lie beyond the rescue
        // platform's near end minus its length. Side-lane ones with a z scale of at most 1 are
        // swapped for a minSize temporary platform at their spot.
        obsArray = sObstacleQueue.ToArray();
        for (int i = 0; i < obsArray.Length; i++)
        {
            if (obsArray[i].position.z < platformZpos)
            {
                if (obsArray[i].position.x == 0)
                {
                    if (obsArray[i].position.z > position.z - scale.z)
                        obsArray[i].position = new Vector3(0f, 0f, 0f);
                    continue;
                }
                if (obsArray[i].localScale.z <= 1)
                {
                    Transform platform = Instantiate(platformPrefab);
                    platform.localScale = minSize;
                    platform.localPosition = obsArray[i].localPosition;
                    tempPlatform.Add(platform);
                    obsArray[i].position = new Vector3(0f, 0f, 0f);
                }
            }
        }
        // Middle-lane red obstacles are always cleared. Side-lane ones lying below y -1 and within
        // range are swapped for a temporary platform of the same scale.
        obsArray = redObstacleQueue.ToArray();
        for (int i = 0; i < redObstacleQueue.Count; i++)
        {
            if (obsArray[i].position.z < platformZpos)
            {
                if (obsArray[i].position.x == 0)
                {
                    obsArray[i].position = new Vector3(0f, 0f, 0f);
                    continue;
                }
                if (obsArray[i].position.y < -1)
                {
                    if (obsArray[i].position.z > position.z - scale.z)
                    {
                        Transform platform = Instantiate(platformPrefab);
                        platform.localScale = obsArray[i].localScale;
                        platform.localPosition = obsArray[i].localPosition;
                        tempPlatform.Add(platform);
                        obsArray[i].position = new Vector3(0f, 0f, 0f);
                    }
                }

            }
        }
        // The rescue platform is forced into the middle lane and tracked in tempPlatform, so the
        // next call destroys it.
        Transform t = Instantiate(platformPrefab);

        tempPlatform.Add(t);
        position.x = 0;
        t.localScale = scale;
        t.localPosition = position;
    }

    public void Restart()
    {
        // Resets the shared distance, so every recycle check starts again from zero.
        BallSwipeController.distanceTraveled = 0;
        nextLeftPosition = startPosition;
        nextMiddlePosition = startPosition;
        nextRightPosition = startPosition;
        deLastobstaclePosition = startPosition.z;
        topLastobstaclePosition = startPosition.z;

        // The first platform in each lane runs from z 0 to startPosition.z, centered at half that.
        Vector3 scale = new Vector3(
            maxSize.x,
            maxSize.y,
            startPosition.z);
        Vector3 position = new Vector3(
            startPosition.x,
            startPosition.y,
            startPosition.z / 2);
        position.x -= horizontalGap;
        position.y -= scale.y * 0.5f;

        Transform platform = leftPlatformQueue.Dequeue();
        platform.localScale = scale;
        platform.localPosition = position;
        leftPlatformQueue.Enqueue(platform);
        position.x = 0;
        // Only a random gap is added here, because the next position already starts at
        // startPosition.z, where the first platform ends.
        nextLeftPosition += new Vector3(
            Random.Range(minGap.x, maxGap.x),
            Random.Range(minGap.y, maxGap.y),
            Random.Range(minGap.z, maxGap.z));
        platform = middlePlatformQueue.Dequeue();
        platform.localScale = scale;
        platform.localPosition = position;
        middlePlatformQueue.Enqueue(platform);
        position.x += horizontalGap;
        nextMiddlePosition += new Vector3(
            Random.Range(minGap.x, maxGap.x),
            Random.Range(minGap.y, maxGap.y),
            Random.Range(minGap.z, maxGap.z));
        platform = rightPlatformQueue.Dequeue();
        platform.localScale = scale;
        platform.localPosition = position;
        rightPlatformQueue.Enqueue(platform);
        nextRightPosition += new Vector3(
            Random.Range(minGap.x, maxGap.x),
            Random.Range(minGap.y, maxGap.y),
            Random.Range(minGap.z, maxGap.z));
        // With 5 per lane, each lane gets its first platform plus 4 more, so every pooled platform
        // is in use. From then on, each dequeue takes the oldest one.
        for (int i = 0; i < numberOfPlatformObjects - 1; i++)
        {
            leftPlatformGenerator();
            middlePlatformGenerator();
            rightPlatformGenerator();
        }
    }

    private void Update()
    {
        if (GUIListener.saveMeCalled)
            platformForBall();
        // Peek gives the platform center. With an offset of 50 and a center at z 30, the lane
        // recycles once the distance passes 80. obstacleRow is set before the calls so placement
        // can check the lane.
        if (leftPlatformQueue.Peek().localPosition.z + platformRecycleOffset < BallSwipeController.distanceTraveled)
        {
            obstacleRow = 1;
            ObstaclesAndRewards();
            leftPlatformGenerator();
        }
        if (middlePlatformQueue.Peek().localPosition.z + platformRecycleOffset < BallSwipeController.distanceTraveled)
        {
            obstacleRow = 2;
            ObstaclesAndRewards();
            middlePlatformGenerator();
        }
        if (rightPlatformQueue.Peek().localPosition.z + platformRecycleOffset < BallSwipeController.distanceTraveled)
        {
            obstacleRow = 3;
            ObstaclesAndRewards();
            rightPlatformGenerator();
        }
    }
    private void ObstaclesAndRewards()
    {
        // The lane that last received an obstacle raises no new flags. Flags still set from
        // earlier calls stay in force.
        if (obstacleRow == randomPatternBreaker)
        {
            return;
        }
        else
        {
            // The upper bound is exclusive, so this is 0 or 1: a coin or gem chance, each gated by
            // how far its oldest pooled item lies behind.
            int random = Random.Range(0, 2);
            if (random == 0)
            {
                if (gemQueue.Peek().localPosition.z + gemsRecycleOffset < BallSwipeController.distanceTraveled)
                    gems = true;
            }
            else if (random == 1)
            {
                if (coinQueue.Peek().localPosition.z + coinsRecycleOffset < BallSwipeController.distanceTraveled)
                    coins = true;
            }
        }

        if (deObstacleQueue.Peek().localPosition.z + DEObstacleRecycleOffset < BallSwipeController.distanceTraveled)
            deObstacle = true;
        if (redObstacleQueue.Peek().localPosition.z + redObstacleRecycleOffset < BallSwipeController.distanceTraveled)
            redObstacle = true;
        if (topObstacleQueue.Peek().localPosition.z + topObstacleRecycleOffset < BallSwipeController.distanceTraveled)
            topObstacle = true;
        if (sObstacleQueue.Peek().localPosition.z + sObstacleRecycleOffset < BallSwipeController.distanceTraveled)
            sObstacle = true;
    }

    private void leftPlatformGenerator()
    {
        // The platform's center is its localPosition. If nextLeftPosition.z is 100 and the length
        // is 14, the center is 107 and the platform spans 100 to 114. Lowering by half the height
        // keeps the top at the lane's y.
        Vector3 scale = new Vector3(Random.Range(minSize.x, maxSize.x),
            Random.Range(minSize.y, maxSize.y), Random.Range(minSize.z, maxSize.z));
        Vector3 position = nextLeftPosition;
        position.x -= horizontalGap;
        position.y -= scale.y * 0.5f;
        position.z += scale.z * 0.5f;



        // There is a one-in-three chance that a red obstacle takes the platform's place, otherwise
        // a flagged shrinking obstacle does. When either does, the lane queue does not move, so
        // its oldest platform is still behind and triggers again on the next frame.
        if (Random.Range(0, 3) == 0 && redOnPlatform != obstacleRow && redObstacle)
        {
            redObstacleGenerator(scale, position);
        }
        else if (sOnPlatform != obstacleRow && sObstacle)
        {
            shrinkingObstacleGenerator(scale, position);
        }
        else
        {
            Transform platform = leftPlatformQueue.Dequeue();
            platform.localScale = scale;
            platform.localPosition = position;
            leftPlatformQueue.Enqueue(platform);
        }



        // Adding the length makes the gap measure from edge to edge. In the example above, the
        // next start is 114 plus 5 to 10.
        nextLeftPosition += new Vector3(
            Random.Range(minGap.x, maxGap.x),
            Random.Range(minGap.y, maxGap.y),
            Random.Range(minGap.z, maxGap.z) + scale.z);

        // At most one wall or top obstacle is placed on this spot. Coins and gems are placed
        // independently of it.
        if (deOnPlatform != obstacleRow && deObstacle)
        {
            deObstacleGenerator(scale, position);
        }
        else if (topOnPlatform != obstacleRow && topObstacle)
        {
            topObstacleGenerator(scale, position);
        }
        if (coins)
            coinsGenerator(scale, position);
        if (gems)
            gemsGenerator(position);

    }

    /// <summary>
    /// Same steps as the left lane, with x fixed at 0.
    /// </summary>
    private void middlePlatformGenerator()
    {
        Vector3 scale = new Vector3(Random.Range(minSize.x, maxSize.x),
            Random.Range(minSize.y, maxSize.y), Random.Range(minSize.z, maxSize.z));
        Vector3 position = nextMiddlePosition;
        position.x = 0;
        position.y -= scale.y * 0.5f;
        position.z += scale.z * 0.5f;

        if (Random.Range(0, 3) == 0 && redOnPlatform != obstacleRow && redObstacle)
        {
            redObstacleGenerator(scale, position);
        }
        else if (sOnPlatform != obstacleRow && sObstacle)
        {
            shrinkingObstacleGenerator(scale, position);
        }
        else
        {
            Transform platform = middlePlatformQueue.Dequeue();
            platform.localScale = scale;
            platform.localPosition = position;
            middlePlatformQueue.Enqueue(platform);
        }

        nextMiddlePosition += new Vector3
            (Random.Range(minGap.x, maxGap.x),
            Random.Range(minGap.y, maxGap.y),
            Random.Range(minGap.z, maxGap.z) + scale.z);

        if (deOnPlatform != obstacleRow && deObstacle)
        {
            deObstacleGenerator(scale, position);
        }
        else if (topOnPlatform != obstacleRow && topObstacle)
        {
            topObstacleGenerator(scale, position);
        }
        if (coins)
            coinsGenerator(scale, position);
        if (gems)
            gemsGenerator(position);
    }

    /// <summary>
    /// Same steps as the left lane, offset by +horizontalGap.
    /// </summary>
    private void rightPlatformGenerator()
    {
        Vector3 scale = new Vector3(Random.Range(minSize.x, maxSize.x),
            Random.Range(minSize.y, maxSize.y), Random.Range(minSize.z, maxSize.z));
        Vector3 position = nextRightPosition;
        position.x += horizontalGap;
        position.y -= scale.y * 0.5f;
        position.z += scale.z * 0.5f;
        if (Random.Range(0, 3) == 0 && redOnPlatform != obstacleRow && redObstacle)
        {
            redObstacleGenerator(scale, position);
        }
        else if (sOnPlatform != obstacleRow && sObstacle)
        {
            shrinkingObstacleGenerator(scale, position);
        }
        else
        {
            Transform platform = rightPlatformQueue.Dequeue();
            platform.localScale = scale;
            platform.localPosition = position;
            rightPlatformQueue.Enqueue(platform);
        }

        nextRightPosition += new Vector3
            (Random.Range(minGap.x, maxGap.x),
            Random.Range(minGap.y, maxGap.y),
            Random.Range(minGap.z, maxGap.z) + scale.z);
        if (deOnPlatform != obstacleRow && deObstacle)
        {
            deObstacleGenerator(scale, position);
        }
        else if (topOnPlatform != obstacleRow && topObstacle)
        {
            topObstacleGenerator(scale, position);
        }
        if (coins)
            coinsGenerator(scale, position);
        if (gems)
            gemsGenerator(position);
    }

    /// <summary>
    /// The red obstacle takes the platform's exact scale and position, so it stands in for that
    /// platform.
    /// </summary>
    private void redObstacleGenerator(Vector3 scale, Vector3 position)
    {
        redObstacle = false;
        Transform platform = redObstacleQueue.Dequeue();
        // A platform the ball has left was handed to physics; it waits again, as a fresh one does.
        platform.GetComponent<Rigidbody>().isKinematic = true;
        platform.GetComponent<Rigidbody>().useGravity = false;
        platform.gameObject.SetActive(true);
        platform.localScale = scale;
        platform.localPosition = position;
        redObstacleQueue.Enqueue(platform);
        // Records the lane, so the next check in it raises no flags and the next red obstacle goes
        // to another lane.
        randomPatternBreaker = obstacleRow;
        redOnPlatform = obstacleRow;
    }

    /// <summary>
    /// The shrinking obstacle also stands in for the platform at its scale and position, and
    /// records the lane.
    /// </summary>
    private void shrinkingObstacleGenerator(Vector3 scale, Vector3 position)
    {
        sObstacle = false;
        Transform platform = sObstacleQueue.Dequeue();
        platform.gameObject.SetActive(true);
        platform.localScale = scale;
        platform.localPosition = position;
        sObstacleQueue.Enqueue(platform);
        randomPatternBreaker = obstacleRow;
        sOnPlatform = obstacleRow;
    }

    private void deObstacleGenerator(Vector3 scale, Vector3 position)
    {
        // Under 500 distance, a wall closer than DEObstacleRecycleOffset / 2 (default 5) to the
        // last one is skipped. The flag stays set, so a later platform can take it.
        if (BallSwipeController.distanceTraveled < 500)
            if (deLastobstaclePosition + DEObstacleRecycleOffset / 2 > position.z)
                return;
        // The wall is five times the platform height, its bottom sits at the platform's center y,
        // it stands at the platform's far end, and it is 0.5 thick. A platform of height 1 gets a
        // wall 5 tall.
        scale.y *= 5;
        position.y += scale.y * 0.5f;
        position.z += scale.z * 0.5f;
        scale.z = 0.5f;
        Transform obstacle = deObstacleQueue.Dequeue();
        obstacle.localScale = scale;
        obstacle.localPosition = position;
        deObstacleQueue.Enqueue(obstacle);
        deLastobstaclePosition = position.z;
        randomPatternBreaker = obstacleRow;
        deOnPlatform = obstacleRow;
        deObstacle = false;
    }

    private void topObstacleGenerator(Vector3 scale, Vector3 position)
    {
        // The same early-spacing rule applies, with half of topObstacleRecycleOffset (default 10).
        if (BallSwipeController.distanceTraveled < 500)
            if (topLastobstaclePosition + topObstacleRecycleOffset / 2 > position.z)
                return;
        // The top obstacle keeps the platform's center z, covers half its length, and is raised
        // four platform heights above its center.
        scale.z *= 0.5f;
        position.y += scale.y * 4f;
        Transform obstacle = topObstacleQueue.Dequeue();
        obstacle.localScale = scale;
        obstacle.localPosition = position;
        topObstacleQueue.Enqueue(obstacle);
        topLastobstaclePosition = position.z;
        randomPatternBreaker = obstacleRow;
        topOnPlatform = obstacleRow;
        topObstacle = false;
    }

    private void coinsGenerator(Vector3 scale, Vector3 position)
    {
        // The row starts at the platform's near edge, and each coin steps CoinsGap forward before
        // it is placed. Eight coins at 0.25 cover 2 units. Integer division gives no coins if the
        // pool holds fewer than 5.
        position.z -= scale.z * 0.5f;
        position.y += CoinHeight;
        for (int i = 0; i < numberOfCoinObjects / 5; i++)
        {
            position.z += CoinsGap;
            Transform coin = coinQueue.Dequeue();
            if (!coin.gameObject.activeSelf)
                coin.gameObject.SetActive(true);
            coin.localPosition = position;
            coinQueue.Enqueue(coin);
        }
        coins = false;
    }

    /// <summary>
    /// One gem is placed at the platform's center, gemHeight above it.
    /// </summary>
    private void gemsGenerator(Vector3 position)
    {
        position.y += gemHeight;
        Transform gem = gemQueue.Dequeue();
        if (!gem.gameObject.activeSelf)
            gem.gameObject.SetActive(true);
        gem.localPosition = position;
        gemQueue.Enqueue(gem);
        gems = false;
    }

    /// <summary>
    /// Creates a new teleporter instead of taking one from a pool, 1.5 above the given position,
    /// and sets the teleport flag.
    /// </summary>
    private void createTelePorter(Vector3 position)
    {
        position.y += 1.5f;
        Transform platform = Instantiate(teleporterPrefab);
        platform.localPosition = position;
        teleport = true;
    }
}
